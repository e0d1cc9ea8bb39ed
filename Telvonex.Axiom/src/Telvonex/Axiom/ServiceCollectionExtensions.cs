/*
 * Registers browser local storage plus scoped toast and dialog services in one call, returning the
 * same collection so further registrations can chain.
 */
using Telvonex.Axiom.Components.Feedback;
using Blazored.LocalStorage;
using Microsoft.Extensions.DependencyInjection;
namespace Telvonex.Axiom;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddAxiom(this IServiceCollection services)
    {
        services.AddBlazoredLocalStorage();
        services.AddScoped<IToastService, ToastService>();
        services.AddScoped<IDialogService, DialogService>();

        return services;
    }
}
