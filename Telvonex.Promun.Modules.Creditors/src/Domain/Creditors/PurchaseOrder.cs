namespace Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

/// <summary>
/// Purchase order header (cmmamf), as checked before an invoice is captured against it.
/// </summary>
public record PurchaseOrder
{
    public int OrderNumber { get; init; }
    public string OrderType { get; init; } = string.Empty;
    /// <summary>cmmamf.supplier — the creditor account.</summary>
    public decimal SupplierAccount { get; init; }
    public int BranchCode { get; init; }
    /// <summary>"x" cancelled, "c" complete, "i" invoiced in part.</summary>
    public string InvoiceStatus { get; init; } = string.Empty;
    public string AuthorisationCode { get; init; } = string.Empty;
    public bool IsPrinted { get; init; }
}
