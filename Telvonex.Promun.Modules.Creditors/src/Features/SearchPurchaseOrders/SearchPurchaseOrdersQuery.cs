namespace Telvonex.Dalrofen.Modules.Creditors.Features.SearchPurchaseOrders;

/// <summary>
/// A creditor's purchase orders of one type within one branch; TransactionType "Invoice" or otherwise credit note.
/// </summary>
internal class SearchPurchaseOrdersQuery
{
    public decimal CreditorAccountNumber { get; set; }
    public string OrderType { get; set; } = string.Empty;
    public int BranchCode { get; set; }
    public string TransactionType { get; set; } = string.Empty;
}
