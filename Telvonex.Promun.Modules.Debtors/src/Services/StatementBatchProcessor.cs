/*
 * Streams statements for a range of consumer accounts, one page of accounts at a time. Each page's
 * account numbers drive a bulk load of balances and transactions, run together or one after the
 * other depending on configuration. For past periods, the period's transactions are merged with
 * those up to the statement date. Statements are then built in parallel from the preloaded
 * dictionaries, filtered for eligibility, and yielded in the page's original order before the next
 * page is requested. Description lookups are loaded once per call and shared by every page, and
 * the cursor lastAccount carries paging state between iterations.
 */
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using Telvonex.Dalrofen.Contracts.Configuration;
using Telvonex.Dalrofen.Modules.Debtors.Configuration;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;
using Telvonex.Dalrofen.Modules.Debtors.Features.GenerateStatements;
using Telvonex.Dalrofen.Modules.Debtors.Persistence;

using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.Debtors.Services;

/// <summary>
/// Implementation of statement batch processor with parallel accumulation and statement building.
/// </summary>
/// <remarks>
/// Initializes a new instance of the <see cref="StatementBatchProcessor"/> class.
/// </remarks>
internal class StatementBatchProcessor(
    IConsumerRepository consumerRepository,
    ITransactionRepository transactionRepository,
    ITransactionDescriptionCache descriptionCache,
    IAgeAnalysisCalculator ageAnalysisCalculator,
    IBalanceCalculator balanceCalculator,
    IStatementFilterService filterService,
    IStatementConfiguration statementConfiguration,
    PromunConfiguration configuration,
    ILogger<StatementBatchProcessor> logger) : IStatementBatchProcessor
{
    /// <summary>
    /// Each injected dependency is checked here, so a null argument fails at construction with an
    /// ArgumentNullException naming it rather than later inside a batch; configuration is the one
    /// parameter allowed to be null.
    /// </summary>
    private readonly IConsumerRepository _consumerRepository = consumerRepository ?? throw new ArgumentNullException(nameof(consumerRepository));
    private readonly ITransactionRepository _transactionRepository = transactionRepository ?? throw new ArgumentNullException(nameof(transactionRepository));
    private readonly ITransactionDescriptionCache _descriptionCache = descriptionCache ?? throw new ArgumentNullException(nameof(descriptionCache));
    private readonly IAgeAnalysisCalculator _ageAnalysisCalculator = ageAnalysisCalculator ?? throw new ArgumentNullException(nameof(ageAnalysisCalculator));
    private readonly IBalanceCalculator _balanceCalculator = balanceCalculator ?? throw new ArgumentNullException(nameof(balanceCalculator));
    private readonly IStatementFilterService _filterService = filterService ?? throw new ArgumentNullException(nameof(filterService));
    private readonly IStatementConfiguration _statementConfiguration = statementConfiguration ?? throw new ArgumentNullException(nameof(statementConfiguration));
    private readonly ILogger<StatementBatchProcessor> _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    /// <summary>
    /// A null config, a null setting or any value of zero or below falls back to the processor
    /// count; for example 0 gives Environment.ProcessorCount and 4 gives 4. This caps only the
    /// parallel statement-building loop, not the repository queries.
    /// </summary>
    private readonly int _maxParallelism = configuration?.BatchParallelism is > 0 ? configuration.BatchParallelism.Value : Environment.ProcessorCount;
    /// <summary>
    /// The setting is kept only within 100 to 10000 inclusive, so 100 and 10000 are used as given.
    /// A value of 50 or 20000, or a missing one, falls back to the interface's DefaultBatchSize.
    /// </summary>
    private readonly int _batchSize = configuration?.StatementBatchSize is >= 100 and <= 10000 ? configuration.StatementBatchSize.Value : IStatementBatchProcessor.DefaultBatchSize;
    /// <summary>
    /// Concurrent fetching stays on unless the configuration explicitly sets it to false; a null
    /// config and a null setting both give true.
    /// </summary>
    private readonly bool _enableParallelBatchFetch = configuration?.EnableParallelBatchFetch ?? true;

    /// <inheritdoc/>
    public async IAsyncEnumerable<Statement> ProcessBatchAsync(GenerateStatementsCommand command, List<BalanceType> balanceTypes, CompanyConfiguration? companyConfig, string? headerMessage, string? footerMessage, string currencyCode, int period, int slotOffset, bool isPastPeriod, [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        // Load all descriptions once for the entire generation operation
        var descriptions = await _descriptionCache.GetAllDescriptionsAsync(cancellationToken);
        _logger.LogDebug("Loaded {Count} transaction descriptions from cache", descriptions.Count);

        // Pre-compute age analysis balance type lookup once for the entire batch
        IReadOnlyDictionary<int, string> balanceTypeDescriptions = balanceTypes
            .ToDictionary(bt => bt.Type, bt => bt.Description)
            .AsReadOnly();

        // Read once per call and passed to every transaction query, so each page identifies
        // receipt lines with the same data type value.
        var receiptDataType = _statementConfiguration.ReceiptDataType;
        // The paging cursor begins one below StartAccount and is reassigned after each page, so
        // each query continues from the last account already handled.
        var lastAccount = command.StartAccount - 1;
        var batchNumber = 0;

        // Paginate through consumers in batches
        while (true)
        {
            // Checked once per page, so a cancellation between pages stops the stream before the
            // next repository call; the token is also handed to every query.
            cancellationToken.ThrowIfCancellationRequested();
            batchNumber++;

            // Get next page of consumer accounts (only actual account numbers, not all possible in range)
            var accountsPage = await _consumerRepository.GetConsumerAccountsPageAsync(
                command.StartAccount,
                command.EndAccount,
                lastAccount,
                _batchSize,
                command.Filter.RespectPrintFlag,
                cancellationToken);

            // An empty page is the loop's only normal exit. A page shorter than _batchSize does
            // not end the loop by itself, so one more query that returns nothing is always made.
            if (accountsPage.Count == 0)
            {
                _logger.LogDebug("No more accounts to process after account {LastAccount}", lastAccount);
                break;
            }

            _logger.LogDebug(
                "Processing batch {BatchNumber}: {Count} accounts starting after {LastAccount}",
                batchNumber,
                accountsPage.Count,
                lastAccount);

            var accountNumbers = accountsPage.Select(a => a.AccountNumber).ToList();
            // The next page query uses this value as its cursor, so the page's final account
            // number decides where the following page starts.
            lastAccount = accountNumbers.Last();

            // Parallel batch fetching of balances and transactions
            Dictionary<decimal, List<BalanceRecord>> balancesByAccount;
            Dictionary<decimal, List<TransactionLine>> transactionsByAccount;
            
            if (_enableParallelBatchFetch)
            {
                // Both queries are started before either is awaited, so they run concurrently. For
                // a past period the transaction query is the period one; otherwise it is the
                // statement-date one.
                var balancesTask = GetBalancesBatchChunkedAsync(
                    accountNumbers,
                    cancellationToken);
                
                var transactionsTask = isPastPeriod
                    ? _transactionRepository.GetTransactionsForPeriodBatchAsync(
                        accountNumbers,
                        period,
                        descriptions,
                        balanceTypeDescriptions,
                        receiptDataType,
                        cancellationToken)
                    : GetTransactionsBatchChunkedAsync(
                        accountNumbers,
                        command.StatementDate,
                        descriptions,
                        balanceTypeDescriptions,
                        receiptDataType,
                        cancellationToken);
                
                // WhenAll rethrows if either query fails, which ends the enumeration. Once it
                // returns both tasks have completed, so reading Result below does not block.
                await Task.WhenAll(balancesTask, transactionsTask);
                
                balancesByAccount = balancesTask.Result;
                transactionsByAccount = transactionsTask.Result;
            }
            else
            {
                // Sequential fetching (fallback mode)
                balancesByAccount = await GetBalancesBatchChunkedAsync(
                    accountNumbers,
                    cancellationToken);

                // Same choice of transaction source as the concurrent branch, but each query waits
                // for the previous one to finish.
                if (isPastPeriod)
                {
                    transactionsByAccount = await _transactionRepository.GetTransactionsForPeriodBatchAsync(
                        accountNumbers,
                        period,
                        descriptions,
                        balanceTypeDescriptions,
                        receiptDataType,
                        cancellationToken);
                }
                else
                {
                    transactionsByAccount = await GetTransactionsBatchChunkedAsync(
                        accountNumbers,
                        command.StatementDate,
                        descriptions,
                        balanceTypeDescriptions,
                        receiptDataType,
                        cancellationToken);
                }
            }

            // For a past period, lines up to the statement date are also fetched and merged into
            // the period lines, account by account.
            if (isPastPeriod)
            {
                var additionalTransactions = await GetTransactionsBatchChunkedAsync(
                    accountNumbers,
                    command.StatementDate,
                    descriptions,
                    balanceTypeDescriptions,
                    receiptDataType,
                    cancellationToken);

                // Merge additional transactions, avoiding duplicates
                foreach (var (accountNumber, newTransactions) in additionalTransactions)
                {
                    if (newTransactions.Count == 0)
                    {
                        continue;
                    }

                    // An account with no period lines takes the statement-date list exactly as
                    // returned, with no duplicate check and no re-sort.
                    if (!transactionsByAccount.TryGetValue(accountNumber, out var existingTransactions) || existingTransactions.Count == 0)
                    {
                        transactionsByAccount[accountNumber] = newTransactions;
                        continue;
                    }

                    // Create a lookup of existing transactions to detect duplicates
                    // Use a composite key: Date + Amount + BalanceType + DataType
                    var existingKeys = new HashSet<(DateTime Date, decimal Amount, int BalanceType, int DataType)>(
                        existingTransactions.Select(t => (t.Date, t.Amount, t.BalanceType, t.DataType)));

                    // Add only non-duplicate transactions
                    foreach (var transaction in newTransactions)
                    {
                        // Lines match on date, amount, balance type and data type only. A
                        // statement-date line equal on all four to an existing period line is
                        // dropped, and the period line is kept.
                        var key = (transaction.Date, transaction.Amount, transaction.BalanceType, transaction.DataType);
                        if (!existingKeys.Contains(key))
                        {
                            // The line is appended to the list already stored in
                            // transactionsByAccount, changing it in place before the sorted copy
                            // below replaces that dictionary entry.
                            existingTransactions.Add(transaction);
                        }
                    }

                    // Re-sort merged list
                    transactionsByAccount[accountNumber] = existingTransactions
                        .OrderBy(t => t.Date)
                        .ThenBy(t => t.BalanceType)
                        .ToList();
                }
            }

            // Parallel statement building with pre-loaded data
            var statements = new ConcurrentBag<(int Index, Statement Statement)>();

            // One header instance is built per page and referenced by every statement in it.
            // Company fields default to empty strings when companyConfig is null.
            var sharedHeader = new StatementHeader
            {
                StatementDate = command.StatementDate,
                DueDate = command.DueDate,
                CompanyName = companyConfig?.Name ?? string.Empty,
                CompanyAddress1 = companyConfig?.Address1 ?? string.Empty,
                CompanyAddress2 = companyConfig?.Address2 ?? string.Empty,
                CompanyAddress3 = companyConfig?.Address3 ?? string.Empty,
                HeaderMessage = headerMessage,
                FooterMessage = footerMessage,
                CurrencyCode = currencyCode,
                Period = period
            };

            // Only statement building runs under this limit; the loop below blocks the async
            // method until every account on the page has been processed.
            var options = new ParallelOptions { MaxDegreeOfParallelism = _maxParallelism };

            // Build statements in parallel - all data already loaded
            Parallel.ForEach(accountsPage.Select((consumer, index) => (consumer, index)), options, item =>
            {
                (ConsumerInformation consumer, int index) = item;

                // Failures are handled per account: the exception is logged, that account produces
                // no statement, and the rest of the page carries on.
                try
                {
                    // Get pre-loaded data (empty list if no data)
                    var balances = balancesByAccount.GetValueOrDefault(consumer.AccountNumber, []);
                    // An account missing from either dictionary gets an empty list, so it still
                    // reaches the calculators and the eligibility filter.
                    var transactions = transactionsByAccount.GetValueOrDefault(consumer.AccountNumber, []);

                    var balanceSummary = _balanceCalculator.CalculateBalanceSummary(balances, transactions);
                    // Each line carries the balance after it, starting from the brought-forward balance.
                    var running = balanceSummary.BroughtForward;
                    // Select is lazy and ToList enumerates it once in list order, so running
                    // accumulates line by line. For example, a brought-forward balance of 100 with
                    // amounts 20 and -50 gives running balances of 120 and 70. Because running is
                    // declared inside this lambda call, accounts never share it.
                    transactions = transactions.Select(t => t with { RunningBalance = running += t.Amount }).ToList();
                    // Age analysis is computed from the balance records alone, using the
                    // consumer's MonthlyOrYearly value and the caller's slotOffset.
                    var ageAnalysis = _ageAnalysisCalculator.CalculateAgeAnalysis(
                        balances,
                        balanceTypes,
                        consumer.MonthlyOrYearly,
                        slotOffset);

                    // Client-side filtering (StatementFilter)
                    var isEligible = _filterService.IsEligibleForStatement(
                        consumer,
                        balanceSummary.TotalDue,
                        transactions.Count > 0,
                        command.Filter);

                    // Ineligible accounts return early from the loop body and add nothing to the
                    // bag. The surviving statements are ordered by their stored index, so the gaps
                    // this leaves do not matter.
                    if (!isEligible)
                    {
                        return;
                    }

                    var statement = new Statement
                    {
                        Header = sharedHeader,
                        Consumer = consumer,
                        Transactions = transactions,
                        Balances = balanceSummary,
                        AgeAnalysis = ageAnalysis
                    };

                    // The page index is stored with each statement because ConcurrentBag keeps no
                    // order; sorting on it below restores the order of accountsPage.
                    statements.Add((index, statement));
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Error generating statement for account {AccountNumber}", consumer.AccountNumber);
                }
            });

            // Yield statements in original order to maintain ordering
            foreach (var (_, statement) in statements.OrderBy(s => s.Index))
            {
                // A page's statements are yielded only after the whole page has been built, and
                // the next page is fetched only when the caller continues enumerating.
                yield return statement;
            }
        }

        // batchNumber also counts the final empty query, so three pages of accounts log four
        // batches.
        _logger.LogDebug("Batch processing completed after {BatchCount} batches", batchNumber);
    }

    /// <summary>
    /// Gets balances in batches, chunking large collections to avoid TVP limits.
    /// </summary>
    /// <param name="accountNumbers">List of account numbers to fetch balances for.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Dictionary mapping account numbers to their balance records.</returns>
    private async Task<Dictionary<decimal, List<BalanceRecord>>> GetBalancesBatchChunkedAsync(
        List<decimal> accountNumbers,
        CancellationToken cancellationToken)
    {
        // If the list is small enough, use the direct method
        if (accountNumbers.Count <= 100)
        {
            // At 100 accounts or fewer a single repository call returns the dictionary directly.
            return await _consumerRepository.GetConsumerBalancesBatchAsync(accountNumbers, cancellationToken);
        }

        // Chunk large collections to avoid TVP limits
        var result = new Dictionary<decimal, List<BalanceRecord>>();
        const int chunkSize = 100;
        // For example, 250 accounts become chunks of 100, 100 and 50, which are queried one after
        // another rather than in parallel.
        var chunks = accountNumbers.Chunk(chunkSize);

        foreach (var chunk in chunks)
        {
            var chunkResult = await _consumerRepository.GetConsumerBalancesBatchAsync(chunk.ToList(), cancellationToken);
            foreach (var kvp in chunkResult)
            {
                // Chunk results are merged by key, so an account number that appears in two chunks
                // keeps the later chunk's records.
                result[kvp.Key] = kvp.Value;
            }
        }

        return result;
    }

    /// <summary>
    /// Gets transactions for a batch of accounts.
    /// </summary>
    /// <param name="accountNumbers">List of account numbers to fetch transactions for.</param>
    /// <param name="statementDate">Statement date cutoff.</param>
    /// <param name="descriptions">Pre-loaded transaction descriptions dictionary.</param>
    /// <param name="balanceTypeDescriptions">Pre-loaded balance type descriptions dictionary.</param>
    /// <param name="receiptDataType">Data type value used to identify receipt transactions.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Dictionary mapping account numbers to their transaction lines.</returns>
    private async Task<Dictionary<decimal, List<TransactionLine>>> GetTransactionsBatchChunkedAsync(
        List<decimal> accountNumbers,
        DateTime statementDate,
        IReadOnlyDictionary<int, string> descriptions,
        IReadOnlyDictionary<int, string> balanceTypeDescriptions,
        int receiptDataType,
        CancellationToken cancellationToken)
    {
        // The whole account list goes to the repository in one call, with the preloaded
        // descriptions and the receipt data type passed through unchanged.
        return await _transactionRepository.GetTransactionsForStatementBatchWithoutJoinAsync(
            accountNumbers,
            statementDate,
            descriptions,
            balanceTypeDescriptions,
            receiptDataType,
            cancellationToken);
    }
}
