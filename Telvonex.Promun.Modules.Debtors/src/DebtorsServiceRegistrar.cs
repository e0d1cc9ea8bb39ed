/*
 * Hooks the Debtors module into host service registration by handing the collection and
 * configuration to the AddDebtorsModule extension.
 */
using Telvonex.Dalrofen.Contracts.Modules;
using Telvonex.Dalrofen.Modules.Debtors.DependencyInjection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Telvonex.Dalrofen.Modules.Debtors;

/// <summary>
/// Service registrar for the Debtors module.
/// </summary>
public sealed class DebtorsServiceRegistrar : IModuleServiceRegistrar
{
    public int Priority => 10;

    /// <summary>
    /// Returns whatever AddDebtorsModule returns, so registrations can be chained.
    /// </summary>
    public IServiceCollection RegisterServices(IServiceCollection services, IConfiguration configuration)
        => services.AddDebtorsModule(configuration);
}
