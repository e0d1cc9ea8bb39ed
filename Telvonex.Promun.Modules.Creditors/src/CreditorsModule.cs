using System.Collections.Generic;
using System.Reflection;
using Telvonex.Dalrofen.Contracts.Modules;
using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;
using Telvonex.Dalrofen.Shared.Entities.Exd;
using Telvonex.Dalrofen.Shared.Entities.Promun;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Configuration;
using Telvonex.Dalrofen.Modules.Creditors.DependencyInjection;

namespace Telvonex.Dalrofen.Modules.Creditors;

/// <summary>
/// Module definition for Creditors (Accounts Payable).
/// Handles creditor invoice captures and supplier payment processing.
/// </summary>
internal sealed class CreditorsModule : IModule, IModuleSchemaRequirements
{
    /// <summary>
    /// Identifies this module to the host; the name is a fixed string, unlike the version, which is
    /// read from the assembly.
    /// </summary>
    public string ModuleName => "Creditors";

    /// <summary>
    /// Falls back to "Unknown" when the assembly carries no informational version attribute, so the
    /// property never returns null.
    /// </summary>
    public string ModuleVersion => 
        Assembly.GetExecutingAssembly()
            .GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion 
        ?? "Unknown";

    /// <summary>
    /// The module is switched on unless configuration turns it off.
    /// </summary>
    public bool IsEnabledByDefault => true;

    /// <summary>
    /// Entity types required by the Creditors module.
    /// Startup validation ensures all tables exist before the application starts.
    /// </summary>
    public IReadOnlyList<System.Type> RequiredEntityTypes { get; } =
    [
        typeof(Crdacf),
        typeof(Crdtcf),
        typeof(Crddcf),
        typeof(Crdamf),      // Creditor master (account master records)
        typeof(Crdbmf),
        typeof(Crdbrf),
        typeof(Crdgrmf),
        typeof(Crdthf),
        typeof(Crdtmf),
        typeof(Cmmamf),
        typeof(Cmmdcf),
        typeof(Cmmord),
        typeof(Igltcf),
        typeof(Isctcf),
        typeof(Iscdcf),
        typeof(Probcf),
    ];
}
