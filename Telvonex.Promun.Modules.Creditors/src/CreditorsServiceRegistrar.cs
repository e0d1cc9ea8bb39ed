using Telvonex.Dalrofen.Contracts.Modules;
using Microsoft.Extensions.DependencyInjection;
using Telvonex.Dalrofen.Modules.Creditors.DependencyInjection;
using Microsoft.Extensions.Configuration;

namespace Telvonex.Dalrofen.Modules.Creditors;

/// <summary>
/// Creditors service registrar for dependency injection.
/// Registers all Creditors module services with the application's DI container.
/// </summary>
public sealed class CreditorsServiceRegistrar : IModuleServiceRegistrar
{
    /// <summary>
    /// Orders this registrar relative to the other module registrars.
    /// </summary>
    public int Priority => 10;

    /// <summary>
    /// All registrations are delegated to AddCreditorsModule, which receives the configuration for
    /// options binding.
    /// </summary>
    public IServiceCollection RegisterServices(IServiceCollection services, IConfiguration configuration)
    {
        return services.AddCreditorsModule(configuration);
    }
}
