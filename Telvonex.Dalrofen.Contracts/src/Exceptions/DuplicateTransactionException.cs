using Telvonex.Dalrofen.Contracts.Errors;

namespace Telvonex.Dalrofen.Contracts.Exceptions;

/// <summary>
/// Exception for duplicate receipt submissions.
/// Contains the original receipt ID so callers can return idempotent success.
/// </summary>
public class DuplicateTransactionException : PromunSdkException
{
    public string OriginalReceiptId { get; }
    public string? DuplicateRrn { get; }
    public string? DuplicateReceiptId { get; }
    
    /// <summary>
    /// RRN duplicates carry DuplicateTransaction (20002), and DuplicateReceiptId stays null.
    /// </summary>
    public DuplicateTransactionException(string rrn, string originalReceiptId) 
        : base(PromunErrorCode.DuplicateTransaction, $"Transaction with RRN '{rrn}' already exists")
    {
        DuplicateRrn = rrn;
        OriginalReceiptId = originalReceiptId;
    }

    /// <summary>
    /// Receipt-id duplicates carry ReceiptingDuplicateReceipt (21202) instead. OriginalReceiptId
    /// repeats the submitted id, so it is never left unset.
    /// </summary>
    public DuplicateTransactionException(string receiptId) 
        : base(PromunErrorCode.ReceiptingDuplicateReceipt, $"Transaction with receipt_id '{receiptId}' already exists")
    {
        DuplicateReceiptId = receiptId;
        OriginalReceiptId = receiptId;
    }
}
