/*
 * Reports a missing machine under the receipting machine-not-found code. Both constructors record
 * the machine number, and the second also keeps the underlying exception as InnerException.
 */
using Telvonex.Dalrofen.Contracts.Errors;

namespace Telvonex.Dalrofen.Contracts.Exceptions;

/// <summary>
/// Exception when machine is not found.
/// </summary>
public class MachineNotFoundException : PromunSdkException
{
    public int MachineNumber { get; }
    
    public MachineNotFoundException(int machineNumber, string message) 
        : base(PromunErrorCode.ReceiptingMachineNotFound, message)
    {
        MachineNumber = machineNumber;
    }

    public MachineNotFoundException(int machineNumber, string message, Exception innerException) 
        : base(PromunErrorCode.ReceiptingMachineNotFound, message, innerException)
    {
        MachineNumber = machineNumber;
    }
}
