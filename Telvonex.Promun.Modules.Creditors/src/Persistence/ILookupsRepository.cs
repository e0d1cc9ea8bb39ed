/*
 * Declares the search and look-up queries that feed the creditors screens, each returning a list
 * of summaries. Creditor and purchase-order searches are narrowed by branch, and goods received
 * notes are found through their purchase order.
 */
using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

namespace Telvonex.Dalrofen.Modules.Creditors.Persistence;

/// <summary>
/// Look-ups for the creditors screens: batches, branches, banks, creditors, orders and GRNs.
/// </summary>
internal interface ILookupsRepository
{
    /// <summary>
    /// Every filter is nullable, so a caller sets only the criteria it has.
    /// </summary>
    Task<List<BatchSummary>> SearchBatchesAsync(int? batchNumber, DateTime? batchDate, string? batchType, int? bankCode, int? branchCode, CancellationToken cancellationToken = default);
    Task<List<BranchSummary>> SearchBranchesAsync(string? query, CancellationToken cancellationToken = default);
    Task<List<BankSummary>> SearchBanksAsync(string? query, CancellationToken cancellationToken = default);
    /// <summary>
    /// The branch code is required here, while the text query may be null.
    /// </summary>
    Task<List<CreditorSummary>> SearchCreditorsAsync(int branchCode, string? query, CancellationToken cancellationToken = default);
    Task<List<PurchaseOrderType>> GetPurchaseOrderTypesAsync(CancellationToken cancellationToken = default);
    Task<List<PurchaseOrderSummary>> SearchPurchaseOrdersAsync(string transactionType, decimal creditorAccountNumber, int branchCode, string orderType, string? query, CancellationToken cancellationToken = default);
    /// <summary>
    /// Notes are found by purchase order type and number alone, with no free-text filter.
    /// </summary>
    Task<List<GoodsReceivedNoteSummary>> SearchGoodsReceivedNotesAsync(string purchaseOrderType, int purchaseOrderNumber, CancellationToken cancellationToken = default);
}
