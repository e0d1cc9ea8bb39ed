/*
 * Reports a failed prepaid vend under the receipting vending code and carries the meter number and
 * amount. The first constructor can also record a vendor response code, and the second wraps an
 * inner exception.
 */
using Telvonex.Dalrofen.Contracts.Errors;

namespace Telvonex.Dalrofen.Contracts.Exceptions;

/// <summary>
/// Exception for prepaid vending errors.
/// </summary>
public class PrepaidVendingException : PromunSdkException
{
    public string MeterNumber { get; }
    public decimal Amount { get; }
    public string? VendorResponseCode { get; }
    
    public PrepaidVendingException(
        string meterNumber, 
        decimal amount, 
        string message,
        string? vendorResponseCode = null) 
        : base(PromunErrorCode.ReceiptingPrepaidVendingError, message)
    {
        MeterNumber = meterNumber;
        Amount = amount;
        VendorResponseCode = vendorResponseCode;
    }

    /// <summary>
    /// VendorResponseCode is not assigned here, so it stays null whenever an inner exception is
    /// supplied.
    /// </summary>
    public PrepaidVendingException(
        string meterNumber, 
        decimal amount, 
        string message,
        Exception innerException) 
        : base(PromunErrorCode.ReceiptingPrepaidVendingError, message, innerException)
    {
        MeterNumber = meterNumber;
        Amount = amount;
    }
}
