/*
 * Reports a failure to generate a receipt number under its receipting code and records the machine
 * number involved. The second constructor also keeps the causing exception as InnerException.
 */
using Telvonex.Dalrofen.Contracts.Errors;

namespace Telvonex.Dalrofen.Contracts.Exceptions;

/// <summary>
/// Exception for receipt number generation errors.
/// </summary>
public class ReceiptNumberException : PromunSdkException
{
    public int MachineNumber { get; }
    
    public ReceiptNumberException(int machineNumber, string message) 
        : base(PromunErrorCode.ReceiptingReceiptNumberError, message)
    {
        MachineNumber = machineNumber;
    }

    public ReceiptNumberException(int machineNumber, string message, Exception innerException) 
        : base(PromunErrorCode.ReceiptingReceiptNumberError, message, innerException)
    {
        MachineNumber = machineNumber;
    }
}
