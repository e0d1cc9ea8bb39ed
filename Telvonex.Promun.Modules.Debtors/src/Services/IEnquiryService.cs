using Telvonex.Dalrofen.Modules.Debtors.Domain.Enquiry;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;

namespace Telvonex.Dalrofen.Modules.Debtors.Services;

/// <summary>
/// Service for querying consumer information, transaction history, and account details
/// </summary>
internal interface IEnquiryService
{
    /// <summary>
    /// Returns the same ConsumerEnquiry type that IConsumerRepository.GetConsumerEnquiryAsync
    /// returns.
    /// </summary>
    Task<ConsumerEnquiry> GetConsumerAsync(
        decimal accountNumber,
        CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Gets transaction history with numeric dataType codes for UI to translate
    /// </summary>
    Task<List<TransactionHistoryItem>> GetTransactionHistoryAsync(
        decimal accountNumber,
        DateTime? fromDate,
        DateTime? toDate,
        string language = "E",
        CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Gets unposted receipts (receipts that have not yet been posted)
    /// </summary>
    Task<List<UnpostedReceipt>> GetUnpostedReceiptsAsync(
        decimal accountNumber,
        CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Gets invoice records (local authority view)
    /// </summary>
    Task<List<InvoiceRecord>> GetInvoicesAsync(
        decimal accountNumber,
        DateTime? fromDate,
        DateTime? toDate,
        CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Gets linked accounts that share the same property
    /// </summary>
    Task<List<LinkedAccount>> GetLinkedAccountsAsync(
        decimal accountNumber,
        CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Gets attorney handling history for an account
    /// </summary>
    Task<List<AttorneyRecord>> GetAttorneyHistoryAsync(
        decimal accountNumber,
        CancellationToken cancellationToken = default);
    
    /// <summary>
    /// One set of ageing buckets for the whole account; GetAgeAnalysisByServiceTypeAsync below
    /// splits them by service type instead.
    /// </summary>
    Task<AgeAnalysis> GetAgeAnalysisAsync(
        decimal accountNumber,
        CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Gets age analysis grouped by payment source (service type: W=Water, E=Electricity, R=Rates, S=Sewerage, etc.)
    /// Returns individual buckets for each service type the account has balances in
    /// </summary>
    Task<List<AgeAnalysisSummary>> GetAgeAnalysisByServiceTypeAsync(
        decimal accountNumber,
        CancellationToken cancellationToken = default);
}
