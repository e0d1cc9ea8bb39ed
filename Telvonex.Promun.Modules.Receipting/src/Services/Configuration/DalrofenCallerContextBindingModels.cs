using Telvonex.Dalrofen.Modules.Receipting.Persistence;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.Receipting.Services.Configuration;

/// <summary>
/// Severity of a configuration finding.
/// </summary>
public enum ConfigurationSeverity
{
    Info,
    Warning,
    Critical
}

/// <summary>
/// Result of checking the caller's till and operator. Anything other than Valid names what is
/// missing or invalid.
/// </summary>
public enum CallerTillStatus
{
    /// <summary>
    /// Both machine number and operator code are valid
    /// </summary>
    Valid,

    /// <summary>
    /// Machine number is missing or invalid
    /// </summary>
    MachineMissing,

    /// <summary>
    /// Operator code is missing or invalid
    /// </summary>
    OperatorMissing,

    /// <summary>
    /// Both machine number and operator code are missing or invalid
    /// </summary>
    MachineAndOperatorMissing
}
