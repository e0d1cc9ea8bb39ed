namespace Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

/// <summary>
/// Purchase order type reference data
/// </summary>
public record PurchaseOrderType
{
    /// <summary>
    /// Order type code (1-4)
    /// </summary>
    public required string OrderType { get; init; }

    /// <summary>
    /// Description of the order type
    /// </summary>
    public required string Description { get; init; }
}
