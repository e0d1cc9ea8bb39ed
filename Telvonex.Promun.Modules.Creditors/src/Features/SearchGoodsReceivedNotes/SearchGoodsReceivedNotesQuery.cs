namespace Telvonex.Dalrofen.Modules.Creditors.Features.SearchGoodsReceivedNotes;

/// <summary>
/// The purchase order whose goods received notes are listed.
/// </summary>
internal class SearchGoodsReceivedNotesQuery
{
    public string PurchaseOrderType { get; set; } = string.Empty;
    public int PurchaseOrderNumber { get; set; }
}
