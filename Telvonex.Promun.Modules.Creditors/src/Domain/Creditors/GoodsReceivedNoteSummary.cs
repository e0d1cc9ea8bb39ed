namespace Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

/// <summary>
/// Goods received note (crdgrmf) of a purchase order, for list display.
/// </summary>
public record GoodsReceivedNoteSummary
{
    public int GrnNumber { get; init; }
    public DateTime GrnDate { get; init; }
    public string Description { get; init; } = string.Empty;
}
