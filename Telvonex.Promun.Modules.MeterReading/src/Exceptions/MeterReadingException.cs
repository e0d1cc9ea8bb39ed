using Telvonex.Dalrofen.Contracts.Errors;
using Telvonex.Dalrofen.Contracts.Exceptions;

namespace Telvonex.Dalrofen.Modules.MeterReading.Exceptions;

/// <summary>
/// Base exception for MeterReading module errors.
/// </summary>
public abstract class MeterReadingException : PromunSdkException
{
    /// <summary>
    /// Initializes a new instance of the <see cref="MeterReadingException"/> class.
    /// </summary>
    protected MeterReadingException(PromunErrorCode errorCode, string message)
        : base(errorCode, message)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MeterReadingException"/> class with an inner exception.
    /// </summary>
    protected MeterReadingException(PromunErrorCode errorCode, string message, Exception innerException)
        : base(errorCode, message, innerException)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MeterReadingException"/> class with a custom error message.
    /// </summary>
    protected MeterReadingException(string message)
        : base(default(PromunErrorCode), message)
    {
    }}
