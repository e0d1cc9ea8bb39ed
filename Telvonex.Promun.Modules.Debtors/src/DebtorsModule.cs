/*
 * Describes the Debtors module to the host: its name, a version read from the executing assembly,
 * that it is enabled by default, and the fixed list of entity types whose schema it needs.
 */
using System.Reflection;
using Telvonex.Dalrofen.Contracts.Modules;
using Telvonex.Dalrofen.Shared.Entities.Inc;
using Telvonex.Dalrofen.Shared.Entities.Rec;
using Telvonex.Dalrofen.Shared.Entities.Promun;
using Telvonex.Dalrofen.Shared.Entities.Exd;

namespace Telvonex.Dalrofen.Modules.Debtors;

/// <summary>
/// Module descriptor for the Debtors module.
/// </summary>
internal sealed class DebtorsModule : IModule, IModuleSchemaRequirements
{
  public string ModuleName => "Debtors";
  /// <summary>
  /// Falls back to "Unknown" when the assembly has no informational version attribute.
  /// </summary>
  public string ModuleVersion => Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion ?? "Unknown";
  public bool IsEnabledByDefault => true;

  /// <summary>
  /// Fifteen entity types, built once per instance.
  /// </summary>
  public IReadOnlyList<Type> RequiredEntityTypes { get; } = new[]
  {
    typeof(Muncmf),
    typeof(Munbmf),
    typeof(Muntyp),
    typeof(Munimf),
    typeof(Muntdf),
    typeof(Muntdesc),
    typeof(Munthf),
    typeof(Munbcf),
    typeof(Munatt),
    typeof(Incparm),
    typeof(Munrct),
    typeof(Procof),
    typeof(Procur),
    typeof(Munrates),
    typeof(Inccof)
  };
}
