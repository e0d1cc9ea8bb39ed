using Telvonex.Windows.Host.Abstractions;
using Telvonex.Windows.Host.Configuration;
using Telvonex.Windows.Host.HangfireIntegration;
using Telvonex.Windows.Host.Lifecycle;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Options;

namespace Telvonex.Windows.Host.DependencyInjection;

/// <summary>
/// Dependency injection extensions for registering Telvonex.Windows.Host services.
/// </summary>
public static class TelvonexWindowsHostExtensions
{
    /// <summary>
    /// Adds Telvonex.Windows.Host services to the DI container.
    /// </summary>
    /// <param name="services">Service collection.</param>
    /// <param name="serviceName">
    /// Windows service name, for example <c>TelvonexSync</c>. Must not be <c>null</c> or whitespace.
    /// </param>
    /// <param name="configuration">Configuration instance.</param>
    /// <param name="configure">Optional additional configuration for service lifecycle settings.</param>
    /// <returns>Service collection for chaining.</returns>
    public static IServiceCollection AddTelvonexWindowsHost(
        this IServiceCollection services,
        string serviceName,
        IConfiguration configuration,
        Action<ServiceLifecycleSettings>? configure = null)
    {
        // The name is checked before any registration, so a bad argument leaves the collection
        // unchanged.
        ArgumentException.ThrowIfNullOrWhiteSpace(serviceName);

        services.Configure<ServiceLifecycleSettings>(configuration.GetSection("ServiceLifecycle"));
        // Post-configuration runs after the bound section, so the argument always overrides any
        // ServiceName in configuration, and the callback sees and can override the bound values.
        services.PostConfigure<ServiceLifecycleSettings>(settings =>
        {
            settings.ServiceName = serviceName;
            configure?.Invoke(settings);
        });

        // Exposes the options value directly, so consumers taking ServiceLifecycleSettings get the
        // same post-configured instance as IOptions.
        services.AddSingleton(sp => sp.GetRequiredService<IOptions<ServiceLifecycleSettings>>().Value);

        // TryAdd keeps any probe or shutdown service registered earlier, letting a host replace
        // the Hangfire-based defaults by registering first.
        services.TryAddSingleton<IInProcessJobHostProbe, HangfireJobStorageProbe>();
        services.TryAddSingleton<IGracefulShutdownService, HangfireGracefulShutdownService>();

        services.TryAddSingleton<Startup.IStartupTasksGate, Startup.StartupTasksGate>();
        services.AddSingleton<ServiceLifecycleManagerFactory>();
        // The manager is built once by the factory and shared for the life of the container.
        services.AddSingleton<IServiceLifecycleManager>(sp => sp.GetRequiredService<ServiceLifecycleManagerFactory>().Create());

        return services;
    }
}
