using Telvonex.Dalrofen.Contracts.Errors;

namespace Telvonex.Dalrofen.Contracts.Modules;

/// <summary>
/// Represents a Dalrofen module with its own lifecycle and feature flag.
/// </summary>
public interface IModule
{
    /// <summary>
    /// The unique name of the module (e.g., "Receipting", "Debtors").
    /// </summary>
    string ModuleName { get; }
    
    /// <summary>
    /// The module version (semantic versioning, e.g., "1.0.0").
    /// </summary>
    string ModuleVersion { get; }

    /// <summary>
    /// Whether the module is enabled by default.
    /// </summary>
    bool IsEnabledByDefault { get; }
}
