using Telvonex.Dalrofen.Contracts.Errors;

namespace Telvonex.Dalrofen.Contracts.Exceptions;

/// <summary>
/// Exception thrown when attempting to use a disabled module.
/// </summary>
public class ModuleDisabledException : PromunSdkException
{
    public string ModuleName { get; }

    /// <summary>
    /// Lets a module report its own code, e.g. ReceiptingModuleDisabled (51201). Any 5xxxx code
    /// yields the FeatureGate category.
    /// </summary>
    public ModuleDisabledException(string moduleName, PromunErrorCode errorCode)
        : base(errorCode, $"{moduleName} module is currently disabled")
    {
        ModuleName = moduleName;
    }
    
    /// <summary>
    /// Constructor using the generic ModuleDisabled error code.
    /// </summary>
    public ModuleDisabledException(string moduleName) 
        : base(PromunErrorCode.ModuleDisabled, $"{moduleName} module is currently disabled")
    {
        ModuleName = moduleName;
    }
}
