/*
 * Collects an account number plus optional date range and language, then forwards each getter to
 * the enquiry service. The service is fetched from the provider passed on each call, so the
 * builder holds no service and can be reused across scopes. Setters only store values, so they
 * must be called before the getter that should use them. Only the transaction history and invoice
 * getters read the dates, and only the history getter reads the language.
 */
using Telvonex.Dalrofen.Modules.Debtors.Domain.Enquiry;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;
using Telvonex.Dalrofen.Modules.Debtors.Services;
using Microsoft.Extensions.DependencyInjection;

namespace Telvonex.Dalrofen.Modules.Debtors.Domain.Builders;

/// <summary>
/// Builder for the enquiries on one account. The setters change this instance, so callers may
/// ignore their return value; each getter resolves the scoped enquiry service from the provider.
/// </summary>
public class EnquiryRequestBuilder
{
    /// <summary>
    /// Fixed at construction; every getter queries this one account.
    /// </summary>
    private readonly decimal _accountNumber;
    private DateTime? _fromDate;
    private DateTime? _toDate;
    /// <summary>
    /// Used when WithLanguage is never called.
    /// </summary>
    private string _language = "E";

    /// <summary>
    /// Internal, so outside callers get a builder through this assembly's own entry points rather
    /// than by constructing one.
    /// </summary>
    internal EnquiryRequestBuilder(decimal accountNumber) => _accountNumber = accountNumber;

    public EnquiryRequestBuilder FromDate(DateTime date) { _fromDate = date; return this; }

    public EnquiryRequestBuilder ToDate(DateTime date) { _toDate = date; return this; }

    public EnquiryRequestBuilder WithLanguage(string language) { _language = language; return this; }

    /// <summary>
    /// Resolved afresh per call; GetRequiredService throws if no IEnquiryService is registered.
    /// </summary>
    private static IEnquiryService Service(IServiceProvider sp) => sp.GetRequiredService<IEnquiryService>();

    /// <summary>
    /// Null when the account does not exist.
    /// </summary>
    public Task<ConsumerEnquiry?> GetConsumerAsync(IServiceProvider serviceProvider, CancellationToken cancellationToken = default)
        => Service(serviceProvider).GetConsumerAsync(_accountNumber, cancellationToken);

    /// <summary>
    /// Unset dates are passed as null for the service to treat as open-ended.
    /// </summary>
    public Task<List<TransactionHistoryItem>> GetTransactionHistoryAsync(IServiceProvider serviceProvider, CancellationToken cancellationToken = default)
        => Service(serviceProvider).GetTransactionHistoryAsync(_accountNumber, _fromDate, _toDate, _language, cancellationToken);

    public Task<List<UnpostedReceipt>> GetUnpostedReceiptsAsync(IServiceProvider serviceProvider, CancellationToken cancellationToken = default)
        => Service(serviceProvider).GetUnpostedReceiptsAsync(_accountNumber, cancellationToken);

    /// <summary>
    /// Uses the same date range as the history, but no language.
    /// </summary>
    public Task<List<InvoiceRecord>> GetInvoicesAsync(IServiceProvider serviceProvider, CancellationToken cancellationToken = default)
        => Service(serviceProvider).GetInvoicesAsync(_accountNumber, _fromDate, _toDate, cancellationToken);

    public Task<List<LinkedAccount>> GetLinkedAccountsAsync(IServiceProvider serviceProvider, CancellationToken cancellationToken = default)
        => Service(serviceProvider).GetLinkedAccountsAsync(_accountNumber, cancellationToken);

    public Task<List<AttorneyRecord>> GetAttorneyHistoryAsync(IServiceProvider serviceProvider, CancellationToken cancellationToken = default)
        => Service(serviceProvider).GetAttorneyHistoryAsync(_accountNumber, cancellationToken);

    /// <summary>
    /// The remaining getters need only the account number.
    /// </summary>
    public Task<AgeAnalysis> GetAgeAnalysisAsync(IServiceProvider serviceProvider, CancellationToken cancellationToken = default)
        => Service(serviceProvider).GetAgeAnalysisAsync(_accountNumber, cancellationToken);

    public Task<List<AgeAnalysisSummary>> GetAgeAnalysisByServiceTypeAsync(IServiceProvider serviceProvider, CancellationToken cancellationToken = default)
        => Service(serviceProvider).GetAgeAnalysisByServiceTypeAsync(_accountNumber, cancellationToken);
}
