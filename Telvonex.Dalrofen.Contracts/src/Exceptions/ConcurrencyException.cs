using Telvonex.Dalrofen.Contracts.Errors;

namespace Telvonex.Dalrofen.Contracts.Exceptions;

/// <summary>
/// Thrown when an optimistic concurrency conflict is detected (e.g., row modified by another transaction).
/// </summary>
public class ConcurrencyException : PromunSdkException
{
    /// <summary>
    /// Creates a new instance of ConcurrencyException.
    /// </summary>
    /// <param name="message">Error message describing the conflict.</param>
    public ConcurrencyException(string message) 
        : base(PromunErrorCode.ConcurrencyConflict, message)
    {
    }

    /// <summary>
    /// Creates a new instance of ConcurrencyException with a deadlock-specific message.
    /// </summary>
    public static ConcurrencyException ForDeadlock()
    {
        // Deadlocks and serialization failures share ConcurrencyConflict (20001), so callers can
        // only tell them apart by message text. Both messages tell the client to retry unchanged.
        return new ConcurrencyException(
            "Transaction failed due to database concurrency conflict. " +
            "The request is valid and should be retried.");
    }

    /// <summary>
    /// Creates a new instance of ConcurrencyException with a serialization failure message.
    /// </summary>
    public static ConcurrencyException ForSerializationFailure()
    {
        // Same code as ForDeadlock; only the wording differs.
        return new ConcurrencyException(
            "Transaction failed due to serialization conflict. " +
            "The request is valid and should be retried.");
    }

    /// <summary>
    /// Creates a new instance of ConcurrencyException with the specified inner exception.
    /// </summary>
    public ConcurrencyException(string message, Exception innerException) 
        : base(PromunErrorCode.ConcurrencyConflict, message, innerException)
    {
    }
}
