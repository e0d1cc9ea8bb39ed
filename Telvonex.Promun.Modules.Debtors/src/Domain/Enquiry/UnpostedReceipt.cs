/*
 * Immutable record of one receipt captured but not yet posted, with its payment details, operator,
 * machine and status. All strings default to empty.
 */
namespace Telvonex.Dalrofen.Modules.Debtors.Domain.Enquiry;

/// <summary>
/// A receipt in the daily receipt file (rec.munrct) not yet posted to the account.
/// </summary>
public record UnpostedReceipt
{
    public DateTime ReceiptDate { get; init; }
    public int ReceiptNumber { get; init; }
    public int Reference { get; init; }
    public decimal Amount { get; init; }
    public decimal VatAmount { get; init; }
    public string PaymentType { get; init; } = string.Empty;
    public string PaymentTypeDescription { get; init; } = string.Empty;
    public string PaymentCode { get; init; } = string.Empty;
    public string OperatorCode { get; init; } = string.Empty;
    public int MachineNumber { get; init; }
    /// <summary>
    /// The time is kept as text, separate from ReceiptDate.
    /// </summary>
    public string ReceiptTime { get; init; } = string.Empty;
    public string ReceiverName { get; init; } = string.Empty;
    public string Status { get; init; } = string.Empty;
    /// <summary>
    /// Deleted receipts can still be returned, so callers decide whether to show them.
    /// </summary>
    public bool IsDeleted { get; init; }
    public int SequenceNumber { get; init; }
    public string BankBatch { get; init; } = string.Empty;
}
