using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Telvonex.Dalrofen.Contracts.Modules;

/// <summary>
/// Handles registration of services for a module.
/// </summary>
public interface IModuleServiceRegistrar
{
    /// <summary>
    /// Registers services for the module.
    /// </summary>
    /// <param name="services">The service collection.</param>
    /// <param name="configuration">The application configuration.</param>
    IServiceCollection RegisterServices(IServiceCollection services, IConfiguration configuration);

    /// <summary>
    /// Determines the order in which modules' services are registered.
    /// Lower values are registered first.
    /// </summary>
    int Priority { get; }
}
