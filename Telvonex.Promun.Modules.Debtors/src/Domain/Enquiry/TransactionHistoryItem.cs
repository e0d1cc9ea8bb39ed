namespace Telvonex.Dalrofen.Modules.Debtors.Domain.Enquiry;

/// <summary>
/// One history transaction (munthf) with numeric data type codes.
/// </summary>
public record TransactionHistoryItem
{
    public DateTime Date { get; init; }
    public DateTime? EffectiveDate { get; init; }
    public string Reference { get; init; } = string.Empty;
    public string Description { get; init; } = string.Empty;
    public decimal Amount { get; init; }
    public decimal VatAmount { get; init; }
    public int BalanceType { get; init; }
    public string BalanceTypeDescription { get; init; } = string.Empty;
    public int DataType { get; init; }
    public int SequenceNumber { get; init; }
    public int BatchNumber { get; init; }
    public int TransactionNumber { get; init; }
    /// <summary>
    /// Sum of the amounts of the returned history up to and including this transaction, oldest first.
    /// </summary>
    public decimal RunningBalance { get; init; }
}
