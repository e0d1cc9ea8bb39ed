/*
 * Reports receipt validation failures under the receipt validation code and exposes the individual
 * problems as ValidationMessages.
 */
using Telvonex.Dalrofen.Contracts.Errors;

namespace Telvonex.Dalrofen.Contracts.Exceptions;

/// <summary>
/// Exception for receipt validation failures.
/// </summary>
public class ReceiptValidationException : PromunSdkException
{
    public string[] ValidationMessages { get; }
    
    public ReceiptValidationException(string message) 
        : base(PromunErrorCode.ReceiptValidationError, message)
    {
        // The single message is wrapped in a one-element array, so this constructor always yields
        // exactly one entry.
        ValidationMessages = new[] { message };
    }

    public ReceiptValidationException(string message, string[] validationMessages) 
        : base(PromunErrorCode.ReceiptValidationError, message)
    {
        // The array is stored as passed, so it is shared with the caller and may be empty.
        ValidationMessages = validationMessages;
    }

    public ReceiptValidationException(string message, Exception innerException) 
        : base(PromunErrorCode.ReceiptValidationError, message, innerException)
    {
        ValidationMessages = new[] { message };
    }
}
