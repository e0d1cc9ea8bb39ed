using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;

namespace Telvonex.Dalrofen.Modules.Debtors.Features.GenerateInvoice;

/// <summary>
/// An invoice for one account and one of its transactions (by date and reference).
/// </summary>
internal record GenerateInvoiceCommand
{
    public decimal AccountNumber { get; init; }
    public DateTime TransactionDate { get; init; }
    public string TransactionReference { get; init; } = string.Empty;
    public DateTime InvoiceDate { get; init; }
    public DateTime DueDate { get; init; }
}

/// <summary>
/// The generated invoice, in statement form.
/// </summary>
internal record GenerateInvoiceResult
{
    public required Statement Invoice { get; init; }
}
