using System.Runtime.CompilerServices;
using Telvonex.Dalrofen.Contracts.Configuration;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Enquiry;
using Telvonex.Dalrofen.Modules.Debtors.Persistence;
using Telvonex.Dalrofen.Modules.Debtors.Services;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Telvonex.Dalrofen.Modules.Debtors.Features.StreamDebtorBalances;

/// <summary>
/// Streams the balance of each matching debtor as a <see cref="DebtorBalance"/>,
/// in account order, one page at a time.
///
/// <para>
/// A debtor's balance is the total of its age analysis plus the attorney
/// balances of its balance rows. Accounts whose balance is exactly zero are
/// skipped unless the caller opts into zero balances; accounts in credit are
/// skipped unless the caller opts into credits.
/// </para>
/// </summary>
internal class StreamDebtorBalancesHandler
{
    // Number of accounts fetched per page.
    private const int PageSize = 500;

    // Inf_DebtorsMaster.Active value that marks an account as closed.
    private const int ClosedAccountActive = 99;

    private readonly IConsumerRepository _consumerRepository;
    private readonly IConfigurationRepository _configurationRepository;
    private readonly IAgeAnalysisCalculator _ageAnalysisCalculator;
    private readonly PromunOptions _promunOptions;
    private readonly ILogger<StreamDebtorBalancesHandler> _logger;

    public StreamDebtorBalancesHandler(
        IConsumerRepository consumerRepository,
        IConfigurationRepository configurationRepository,
        IAgeAnalysisCalculator ageAnalysisCalculator,
        IOptions<PromunOptions> promunOptions,
        ILogger<StreamDebtorBalancesHandler> logger)
    {
        _consumerRepository = consumerRepository ?? throw new ArgumentNullException(nameof(consumerRepository));
        _configurationRepository = configurationRepository ?? throw new ArgumentNullException(nameof(configurationRepository));
        _ageAnalysisCalculator = ageAnalysisCalculator ?? throw new ArgumentNullException(nameof(ageAnalysisCalculator));
        _promunOptions = promunOptions?.Value ?? throw new ArgumentNullException(nameof(promunOptions));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public async IAsyncEnumerable<DebtorBalance> StreamAsync(
        StreamDebtorBalancesCommand command,
        [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        _logger.LogInformation(
            "Streaming debtor balances for accounts {StartAccount} to {EndAccount} (includeZero={IncludeZero}, includeCredit={IncludeCredit})",
            command.StartAccount,
            command.EndAccount,
            command.IncludeZeroBalance,
            command.IncludeCredit);

        // Checked once before any page is read, so a site without a base currency fails before any
        // balance is yielded.
        var baseCurrencyCode = await _configurationRepository.GetBaseCurrencyCodeAsync(cancellationToken)
            ?? throw new InvalidOperationException(
                "No base currency is flagged on this site; balances cannot be labelled.");

        // Loaded once and reused for every account in every page.
        var balanceTypes = await _consumerRepository.GetBalanceTypesAsync(cancellationToken);

        // Start one below the lower bound so the first page includes the
        // start account itself.
        var afterAccount = command.StartAccount - 1m;
        // Counts only the balances yielded, not the accounts read, so the closing log shows what
        // the caller actually received.
        var emitted = 0;

        while (true)
        {
            // Checked once per page; a page already fetched is still yielded in full unless the
            // consumer stops enumerating.
            cancellationToken.ThrowIfCancellationRequested();

            var page = await _consumerRepository.GetDebtorBalancePageAsync(
                    command.StartAccount, command.EndAccount, afterAccount, PageSize, cancellationToken);

            // An empty page ends the stream; this also covers a range where the start account is
            // above the end account.
            if (page.Accounts.Count == 0)
            {
                break;
            }

            foreach (var account in page.Accounts)
            {
                // An account with no balance rows still gets a zero balance, so it shows up only
                // when zero balances are asked for.
                page.BalancesByAccount.TryGetValue(account.AccountNumber, out var balanceRows);
                balanceRows ??= [];

                var ageAnalysis = _ageAnalysisCalculator.CalculateAgeAnalysis(
                    balanceRows,
                    balanceTypes,
                    "Y",
                    0);

                // Attorney balances are added on top of the age-analysis total.
                decimal attorneyBalance = 0;
                foreach (var record in balanceRows)
                {
                    attorneyBalance += record.AttorneyBalance;
                }

                var balance = ageAnalysis.Total + attorneyBalance;

                // Only an exact zero counts as zero; a balance of 0.01 or -0.01 is not skipped by
                // this check.
                if (balance == 0 && !command.IncludeZeroBalance)
                {
                    continue;
                }
                // When zero balances are included but credits are not, a negative balance is still
                // skipped; the two switches are independent.
                if (balance < 0 && !command.IncludeCredit)
                {
                    continue;
                }

                emitted++;
                yield return new DebtorBalance
                {
                    AccountNumber = account.AccountNumber,
                    CustomerName = account.Name,
                    Balance = balance,
                    CurrencyCode = baseCurrencyCode,
                    IsClosed = account.Active == ClosedAccountActive,
                };
            }

            // A short page is the enumeration boundary: nothing can follow in range.
            if (page.Accounts.Count < PageSize)
            {
                break;
            }
            // Keyset paging: the next page starts after the last account seen, so accounts must
            // come back in ascending account order or some would be skipped or repeated.
            afterAccount = page.Accounts[^1].AccountNumber;
        }

        // Written only when enumeration runs to the end; if the consumer stops early or an
        // exception is thrown, this line is never reached.
        _logger.LogInformation(
            "Completed debtor-balance stream for accounts {StartAccount} to {EndAccount}: emitted {Count}",
            command.StartAccount,
            command.EndAccount,
            emitted);
    }
}
