using System.Reflection;
using Telvonex.Dalrofen.Contracts.Modules;
using Telvonex.Dalrofen.Shared.Entities.Hrs;

namespace Telvonex.Dalrofen.Modules.HumanResources;

/// <summary>
/// Module descriptor for the Human Resources module. The name matches the gate interceptor's
/// "HumanResources" and the Features.Modules.HumanResources config key.
/// </summary>
internal sealed class HumanResourcesModule : IModule, IModuleSchemaRequirements
{
    public string ModuleName => "HumanResources";
    public string ModuleVersion => Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion ?? "Unknown";
    public bool IsEnabledByDefault => true;

    /// <summary>
    /// Tables read or written by the repository.
    /// </summary>
    public IReadOnlyList<Type> RequiredEntityTypes { get; } =
    [
        typeof(Paypmf), typeof(Paydpt), typeof(Paybnk), typeof(Payppt), typeof(Paytyp), typeof(Paydis),
        typeof(Paypost), typeof(Payfunc), typeof(Payfhf), typeof(Payfdf), typeof(Payicf), typeof(Paystdaf),
        typeof(Lvbal), typeof(Paycht), typeof(Payehist), typeof(Payechg), typeof(Paymaj)
    ];
}
