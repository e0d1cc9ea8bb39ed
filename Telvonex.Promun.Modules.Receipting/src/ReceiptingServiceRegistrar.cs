/*
 * Hooks the Receipting module into dependency injection by passing the service collection and
 * configuration to AddReceiptingModule and returning its result.
 */
using Telvonex.Dalrofen.Contracts.Modules;
using Telvonex.Dalrofen.Modules.Receipting.DependencyInjection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Telvonex.Dalrofen.Modules.Receipting;

public sealed class ReceiptingServiceRegistrar : IModuleServiceRegistrar
{
public int Priority => 10;
public IServiceCollection RegisterServices(IServiceCollection services, IConfiguration configuration)
    => services.AddReceiptingModule(configuration);
}
