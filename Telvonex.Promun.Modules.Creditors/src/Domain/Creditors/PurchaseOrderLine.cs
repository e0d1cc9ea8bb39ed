namespace Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

/// <summary>
/// Purchase order line (cmmdcf), the source of the allocations of an invoice.
/// </summary>
public record PurchaseOrderLine
{
    public decimal OriginalAmount { get; init; }
    public decimal InvoicedAmount { get; init; }
    public int Quantity { get; init; }
    public int InvoicedQuantity { get; init; }
    /// <summary>cmmdcf.gl-acct — the GL account the line is allocated to.</summary>
    public decimal AllocationNumber { get; init; }
    public string Description { get; init; } = string.Empty;
    public string Fund { get; init; } = string.Empty;
    public string Function { get; init; } = string.Empty;
    public string Item { get; init; } = string.Empty;
    public string Project { get; init; } = string.Empty;
    public string Region { get; init; } = string.Empty;
    public string Costing { get; init; } = string.Empty;
}
