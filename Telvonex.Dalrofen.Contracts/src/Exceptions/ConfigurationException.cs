using Telvonex.Dalrofen.Contracts.Errors;

namespace Telvonex.Dalrofen.Contracts.Exceptions;

/// <summary>
/// Thrown when configuration is missing or invalid.
/// </summary>
public class ConfigurationException : PromunSdkException
{
    /// <summary>
    /// Creates a new instance of ConfigurationException.
    /// </summary>
    /// <param name="message">Error message.</param>
    public ConfigurationException(string message) 
        : base(PromunErrorCode.ConfigurationError, message)
    {
    }

    /// <summary>
    /// Creates a new instance of ConfigurationException with inner exception.
    /// </summary>
    public ConfigurationException(string message, Exception innerException) 
        : base(PromunErrorCode.ConfigurationError, message, innerException)
    {
    }
}
