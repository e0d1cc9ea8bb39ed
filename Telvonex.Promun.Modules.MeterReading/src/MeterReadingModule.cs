/*
 * Declares the meter-reading module to the host: its name, version, default enablement and the
 * four entity types whose tables it needs. It also provides a registrar that adds the module's
 * services through AddMeterReadingModule. The version comes from the assembly's informational
 * version attribute and falls back to Unknown.
 */
using System.Reflection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Telvonex.Dalrofen.Contracts.Modules;
using Telvonex.Dalrofen.Modules.MeterReading.DependencyInjection;
using Telvonex.Dalrofen.Shared.Entities.Inc;

namespace Telvonex.Dalrofen.Modules.MeterReading;

internal sealed class MeterReadingModule : IModule, IModuleSchemaRequirements
{
    public string ModuleName => "MeterReading";

    public string ModuleVersion =>
        Assembly.GetExecutingAssembly()
            .GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion
        ?? "Unknown";

    public bool IsEnabledByDefault => true;

    public IReadOnlyList<Type> RequiredEntityTypes { get; } =
    [
        typeof(Muncmf),
        typeof(Munrmf),
        typeof(Munrhf),
        typeof(Munrea),
    ];
}

public sealed class MeterReadingServiceRegistrar : IModuleServiceRegistrar
{
    public int Priority => 10;

    public IServiceCollection RegisterServices(IServiceCollection services, IConfiguration configuration)
        => services.AddMeterReadingModule();
}
