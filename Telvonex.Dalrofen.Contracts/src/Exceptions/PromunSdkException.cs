using System;
using Telvonex.Dalrofen.Contracts.Errors;

namespace Telvonex.Dalrofen.Contracts.Exceptions;

/// <summary>
/// Base exception for all Dalrofen SDK exceptions.
/// </summary>
public abstract class PromunSdkException : Exception
{
    /// <summary>
    /// The structured error code for this exception.
    /// </summary>
    public PromunErrorCode ErrorCode { get; }

    /// <summary>
    /// The error category (e.g., "Validation", "BusinessLogic").
    /// </summary>
    public string ErrorCategory
    {
        get
        {
            // The category is derived from the ten-thousands digit of the code.
            int codeValue = (int)ErrorCode;
            // Integer division keeps only the ten-thousands digit: 21201 / 10000 = 2 gives
            // BusinessLogic, and 51301 gives FeatureGate. Unknown (0) and codes of 60000 and above
            // fall to Unknown.
            return (codeValue / 10000) switch
            {
                1 => "Validation",
                2 => "BusinessLogic",
                3 => "Authorization",
                4 => "Infrastructure",
                5 => "FeatureGate",
                _ => "Unknown"
            };
        }
    }

    protected PromunSdkException(PromunErrorCode errorCode, string message) : base(message)
    {
        ErrorCode = errorCode;
    }

    protected PromunSdkException(PromunErrorCode errorCode, string message, Exception innerException) 
        : base(message, innerException)
    {
        ErrorCode = errorCode;
    }
    
    /// <summary>
    /// These constructors fix the code at Unknown (0), which also makes ErrorCategory "Unknown".
    /// </summary>
    protected PromunSdkException(string message) : base(message) 
    {
        ErrorCode = PromunErrorCode.Unknown;
    }

    protected PromunSdkException(string message, Exception innerException) : base(message, innerException) 
    {
        ErrorCode = PromunErrorCode.Unknown;
    }
}
