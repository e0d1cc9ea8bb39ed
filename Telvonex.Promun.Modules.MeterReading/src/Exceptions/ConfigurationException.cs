using Telvonex.Dalrofen.Contracts.Errors;

namespace Telvonex.Dalrofen.Modules.MeterReading.Exceptions;

/// <summary>
/// Exception thrown when MeterReading module configuration is invalid.
/// </summary>
public class ConfigurationException : MeterReadingException
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ConfigurationException"/> class.
    /// </summary>
    public ConfigurationException(string message)
        : base(PromunErrorCode.MeterReadingConfigurationError, message) { }
}
