using Telvonex.Dalrofen.Contracts.Errors;

namespace Telvonex.Dalrofen.Modules.MeterReading.Exceptions;

/// <summary>
/// Exception thrown for concurrency conflicts.
/// </summary>
public class ConcurrencyException : MeterReadingException
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ConcurrencyException"/> class.
    /// </summary>
    public ConcurrencyException(string message)
        : base(PromunErrorCode.ConcurrencyConflict, message) { }

    /// <summary>
    /// Initializes a new instance of the <see cref="ConcurrencyException"/> class with an inner exception.
    /// </summary>
    public ConcurrencyException(string message, Exception innerException)
        : base(PromunErrorCode.ConcurrencyConflict, message, innerException) { }
}
