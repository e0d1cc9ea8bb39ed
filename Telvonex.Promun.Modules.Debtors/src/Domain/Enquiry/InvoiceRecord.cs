namespace Telvonex.Dalrofen.Modules.Debtors.Domain.Enquiry;

/// <summary>
/// One invoice master row (munimf).
/// </summary>
public record InvoiceRecord
{
    public decimal AccountNumber { get; init; }
    public int Reference { get; init; }
    public DateTime Date { get; init; }
    /// <summary>
    /// munimf "i-or-c": "I" for an invoice, "C" for a credit note.
    /// </summary>
    public string Type { get; init; } = string.Empty;
    public bool IsInvoice { get; init; }
    public string Description { get; init; } = string.Empty;
    public string Details { get; init; } = string.Empty;
    public decimal TotalAmount { get; init; }
    public List<decimal> LineAmounts { get; init; } = [];
    public List<decimal> LineVatAmounts { get; init; } = [];
    public List<int> LineDescriptionTypes { get; init; } = [];
    public int Age { get; init; }
    public bool IsPrinted { get; init; }
    public int ReprintCount { get; init; }
    public int Company { get; init; }
}
