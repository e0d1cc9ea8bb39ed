namespace Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

/// <summary>
/// Reference data for purchase order types (sch_sts)
/// </summary>
public record PurchaseOrderTypeEntity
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
