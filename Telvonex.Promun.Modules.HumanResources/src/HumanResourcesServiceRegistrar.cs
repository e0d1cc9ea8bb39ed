using Telvonex.Dalrofen.Contracts.Modules;
using Telvonex.Dalrofen.Modules.HumanResources.DependencyInjection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Telvonex.Dalrofen.Modules.HumanResources;

/// <summary>
/// Service registrar for the Human Resources module; forwards to AddHumanResourcesModule.
/// </summary>
public sealed class HumanResourcesServiceRegistrar : IModuleServiceRegistrar
{
    public int Priority => 10;

    public IServiceCollection RegisterServices(IServiceCollection services, IConfiguration configuration)
        => services.AddHumanResourcesModule(configuration);
}
