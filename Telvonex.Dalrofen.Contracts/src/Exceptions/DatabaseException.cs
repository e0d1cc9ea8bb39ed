using Telvonex.Dalrofen.Contracts.Errors;

namespace Telvonex.Dalrofen.Contracts.Exceptions;

/// <summary>
/// Thrown when database connectivity or operations fail.
/// </summary>
public class DatabaseException : PromunSdkException
{
    /// <summary>
    /// Creates a new instance of DatabaseException.
    /// </summary>
    /// <param name="message">Error message.</param>
    public DatabaseException(string message) 
        : base(PromunErrorCode.DatabaseUnavailable, message)
    {
    }

    /// <summary>
    /// Creates a new instance of DatabaseException with inner exception.
    /// </summary>
    public DatabaseException(string message, Exception innerException) 
        : base(PromunErrorCode.DatabaseUnavailable, message, innerException)
    {
    }
}
