/*
 * Answers account enquiries for the Debtors module. Most methods log the request at debug level,
 * pass the account number to one repository and return its result unchanged. The two age-analysis
 * methods instead load the account's balance records, then the balance type definitions. One hands
 * both to the age analysis calculator in yearly mode from slot 0. The other bands each record's
 * balances itself into six 30-day ranges per service type.
 */
using Telvonex.Dalrofen.Modules.Debtors.Domain.Enquiry;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;
using Telvonex.Dalrofen.Modules.Debtors.Persistence;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.Debtors.Services;

internal class EnquiryService : IEnquiryService
{
    private readonly IConsumerRepository _consumerRepository;
    private readonly ITransactionRepository _transactionRepository;
    private readonly IReceiptRepository _receiptRepository;
    private readonly IInvoiceRepository _invoiceRepository;
    private readonly IAttorneyRepository _attorneyRepository;
    /// <summary>
    /// Used only by GetAgeAnalysisAsync.
    /// </summary>
    private readonly IAgeAnalysisCalculator _ageAnalysisCalculator;
    private readonly ILogger<EnquiryService> _logger;

    public EnquiryService(
        IConsumerRepository consumerRepository,
        ITransactionRepository transactionRepository,
        IReceiptRepository receiptRepository,
        IInvoiceRepository invoiceRepository,
        IAttorneyRepository attorneyRepository,
        IAgeAnalysisCalculator ageAnalysisCalculator,
        ILogger<EnquiryService> logger)
    {
        _consumerRepository = consumerRepository ?? throw new ArgumentNullException(nameof(consumerRepository));
        _transactionRepository = transactionRepository ?? throw new ArgumentNullException(nameof(transactionRepository));
        _receiptRepository = receiptRepository ?? throw new ArgumentNullException(nameof(receiptRepository));
        _invoiceRepository = invoiceRepository ?? throw new ArgumentNullException(nameof(invoiceRepository));
        _attorneyRepository = attorneyRepository ?? throw new ArgumentNullException(nameof(attorneyRepository));
        _ageAnalysisCalculator = ageAnalysisCalculator ?? throw new ArgumentNullException(nameof(ageAnalysisCalculator));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public async Task<ConsumerEnquiry?> GetConsumerAsync(decimal accountNumber, CancellationToken cancellationToken = default)
    {
        _logger.LogDebug("Getting consumer enquiry for account: {AccountNumber}", accountNumber);
        return await _consumerRepository.GetConsumerEnquiryAsync(accountNumber, cancellationToken);
    }

    /// <summary>
    /// Null dates and the language code are passed to the repository as given.
    /// </summary>
    public async Task<List<TransactionHistoryItem>> GetTransactionHistoryAsync(
        decimal accountNumber,
        DateTime? fromDate,
        DateTime? toDate,
        string language = "E",
        CancellationToken cancellationToken = default)
    {
        _logger.LogDebug(
            "Getting transaction history for account: {AccountNumber}, from: {FromDate}, to: {ToDate}",
            accountNumber, fromDate, toDate);
        return await _transactionRepository.GetTransactionHistoryAsync(accountNumber, fromDate, toDate, language, cancellationToken);
    }

    public async Task<List<UnpostedReceipt>> GetUnpostedReceiptsAsync(decimal accountNumber, CancellationToken cancellationToken = default)
    {
        _logger.LogDebug("Getting unposted receipts for account: {AccountNumber}", accountNumber);
        return await _receiptRepository.GetUnpostedReceiptsAsync(accountNumber, cancellationToken);
    }

    public async Task<List<InvoiceRecord>> GetInvoicesAsync(
        decimal accountNumber,
        DateTime? fromDate,
        DateTime? toDate,
        CancellationToken cancellationToken = default)
    {
        _logger.LogDebug(
            "Getting invoices for account: {AccountNumber}, from: {FromDate}, to: {ToDate}",
            accountNumber, fromDate, toDate);
        return await _invoiceRepository.GetInvoicesAsync(accountNumber, fromDate, toDate, cancellationToken);
    }

    public async Task<List<LinkedAccount>> GetLinkedAccountsAsync(decimal accountNumber, CancellationToken cancellationToken = default)
    {
        _logger.LogDebug("Getting linked accounts for account: {AccountNumber}", accountNumber);
        return await _consumerRepository.GetLinkedAccountsAsync(accountNumber, cancellationToken);
    }

    public async Task<List<AttorneyRecord>> GetAttorneyHistoryAsync(decimal accountNumber, CancellationToken cancellationToken = default)
    {
        _logger.LogDebug("Getting attorney history for account: {AccountNumber}", accountNumber);
        return await _attorneyRepository.GetAttorneyHistoryAsync(accountNumber, cancellationToken);
    }

    /// <summary>
    /// Balances and type definitions are fetched one after the other, not in parallel.
    /// </summary>
    public async Task<AgeAnalysis> GetAgeAnalysisAsync(decimal accountNumber, CancellationToken cancellationToken = default)
    {
        _logger.LogDebug("Getting age analysis for account: {AccountNumber}", accountNumber);

        var balanceRecords = await _consumerRepository.GetConsumerBalancesAsync(accountNumber, cancellationToken);
        var balanceTypes = await _consumerRepository.GetBalanceTypesAsync(cancellationToken);

        // Yearly mode with offset 0, so each type's ArrearOccurrence and AgeLimit decide the
        // buckets and reading starts at the first slot.
        return _ageAnalysisCalculator.CalculateAgeAnalysis(balanceRecords, balanceTypes, "Y", 0);
    }

    /// <summary>
    /// Unlike GetAgeAnalysisAsync, this ignores AgeLimit and ArrearOccurrence, reads every balance
    /// slot and gives one summary per balance record.
    /// </summary>
    public async Task<List<AgeAnalysisSummary>> GetAgeAnalysisByServiceTypeAsync(decimal accountNumber, CancellationToken cancellationToken = default)
    {
        _logger.LogDebug("Getting age analysis by service type for account: {AccountNumber}", accountNumber);

        var balanceRecords = await _consumerRepository.GetConsumerBalancesAsync(accountNumber, cancellationToken);
        var balanceTypeList = await _consumerRepository.GetBalanceTypesAsync(cancellationToken);
        // ToDictionary throws if two definitions share a type number, whereas the calculator keeps
        // the last one.
        var balanceTypes = balanceTypeList.ToDictionary(t => t.Type);

        var result = new List<AgeAnalysisSummary>();

        foreach (var bal in balanceRecords)
        {
            // A record with an undefined type is still reported, with a generated description,
            // instead of being skipped.
            var description = balanceTypes.TryGetValue(bal.Type, out var bt) ? bt.Description : $"Type {bal.Type}";

            decimal current = 0, days30 = 0, days60 = 0, days90 = 0, days120 = 0, days120Plus = 0;

            for (var occurrence = 0; occurrence < bal.Balances.Count; occurrence++)
            {
                var balance = bal.Balances[occurrence];
                // Zero slots would add nothing to any band, so they are skipped.
                if (balance == 0) continue;

                // Each slot index is 30 days older than the one before: slot 0 is current, 1 is 30
                // days, 2 is 60, 3 is 90, 4 is 120, and slot 5 onward (150 days and up) falls in
                // Days120Plus.
                var daysOverdue = occurrence * 30;
                if (daysOverdue <= 0) current += balance;
                else if (daysOverdue <= 30) days30 += balance;
                else if (daysOverdue <= 60) days60 += balance;
                else if (daysOverdue <= 90) days90 += balance;
                else if (daysOverdue <= 120) days120 += balance;
                else days120Plus += balance;
            }

            // Total covers the six bands only; negative balances stay in their band instead of
            // going to a credit pool, and interest and fees are reported apart.
            var total = current + days30 + days60 + days90 + days120 + days120Plus;
            // Interest and collection sums take every slot, whatever its age band.
            var interest = bal.Interest.Sum();
            var collectionFees = bal.Collection.Sum();

            result.Add(new AgeAnalysisSummary
            {
                ServiceType = bal.Type,
                ServiceTypeDescription = description,
                Current = current,
                Days30 = days30,
                Days60 = days60,
                Days90 = days90,
                Days120 = days120,
                Days120Plus = days120Plus,
                Total = total,
                Interest = interest,
                CollectionFees = collectionFees
            });
        }

        // Sorted by type number; records that share a type number each keep their own row.
        return result.OrderBy(s => s.ServiceType).ToList();
    }
}
