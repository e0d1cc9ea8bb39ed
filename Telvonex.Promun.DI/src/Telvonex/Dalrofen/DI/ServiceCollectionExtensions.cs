using Telvonex.Dalrofen.Contracts;
using Telvonex.Dalrofen.Contracts.Configuration;
using Telvonex.Dalrofen.Modules.Receipting.Shared.Interfaces;
using Telvonex.Dalrofen.Modules.Receipting.Shared.Repositories;
using Telvonex.Dalrofen.Shared.Configuration;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Outbox;
using Telvonex.Dalrofen.Shared.Validation;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Diagnostics.HealthChecks;

namespace Telvonex.Dalrofen.DI;

/// <summary>
/// Extension methods for IServiceCollection to register PROMUN SDK services.
/// </summary>
public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Registers all PROMUN SDK services including repositories, services, and handlers.
    /// </summary>
    /// <param name="services">The service collection.</param>
    /// <param name="recConnectionString">The REC database connection string.</param>
    /// <param name="incConnectionString">The INC database connection string.</param>
    /// <param name="promunConnectionString">The PROMUN database connection string.</param>
    /// <returns>The service collection for chaining.</returns>
    public static IServiceCollection AddPromunSdk(
        this IServiceCollection services,
        string recConnectionString,
        string incConnectionString,
        string promunConnectionString)
    {
        // A call with exactly three strings binds to this overload rather than the one with
        // optional parameters. The values are fixed: a 30 second timeout, SQL logging off, and 100
        // concurrent connections.
        return services.AddPromunSdk(config =>
        {
            config.RecConnectionString = recConnectionString;
            config.IncConnectionString = incConnectionString;
            config.PromunConnectionString = promunConnectionString;
            config.DefaultTimeoutSeconds = 30;
            config.EnableSqlLogging = false;
            config.MaxConcurrentConnections = 100;
        });
    }

    /// <summary>
    /// Registers all PROMUN SDK services including repositories, services, and handlers.
    /// </summary>
    /// <param name="services">The service collection.</param>
    /// <param name="recConnectionString">The REC database connection string.</param>
    /// <param name="incConnectionString">The INC database connection string.</param>
    /// <param name="promunConnectionString">The PROMUN database connection string.</param>
    /// <param name="exdConnectionString">The EXD database connection string (optional).</param>
    /// <param name="hrsConnectionString">The HRS database connection string (optional).</param>
    /// <param name="arcConnectionString">The ARC database connection string (optional).</param>
    /// <returns>The service collection for chaining.</returns>
    public static IServiceCollection AddPromunSdk(
        this IServiceCollection services,
        string recConnectionString,
        string incConnectionString,
        string promunConnectionString,
        string? exdConnectionString = null,
        string? hrsConnectionString = null,
        string? arcConnectionString = null)
    {
        return services.AddPromunSdk(config =>
        {
            config.RecConnectionString = recConnectionString;
            config.IncConnectionString = incConnectionString;
            config.PromunConnectionString = promunConnectionString;

            // Null or empty optional strings leave the PromunConfiguration default in place rather
            // than overwriting it.
            if (!string.IsNullOrEmpty(exdConnectionString))
                config.ExdConnectionString = exdConnectionString;
            if (!string.IsNullOrEmpty(hrsConnectionString))
                config.HrsConnectionString = hrsConnectionString;
            if (!string.IsNullOrEmpty(arcConnectionString))
                config.ArcConnectionString = arcConnectionString;

            config.DefaultTimeoutSeconds = 30;
            config.EnableSqlLogging = false;
            config.MaxConcurrentConnections = 100;
        });
    }

    /// <summary>
    /// Registers all PROMUN SDK services using a configuration action.
    /// </summary>
    /// <param name="services">The service collection.</param>
    /// <param name="configure">The configuration action.</param>
    /// <returns>The service collection for chaining.</returns>
    public static IServiceCollection AddPromunSdk(
        this IServiceCollection services,
        Action<PromunConfiguration> configure)
    {
        // Create and register the configuration
        var config = new PromunConfiguration();
        // The action runs once, right now, so later changes to captured variables have no effect
        // on the registered instance.
        configure(config);
        // Plain AddSingleton: calling this twice adds two configurations, and a single resolve
        // returns the last one.
        services.AddSingleton(config);

        // Register infrastructure
        services.TryAddSingleton<DatabaseSessionLimiter>(sp =>
        {
            // The configuration is resolved lazily on first use of the limiter, so it picks up the
            // last registered PromunConfiguration.
            var configuration = sp.GetRequiredService<PromunConfiguration>();
            return new DatabaseSessionLimiter(configuration);
        });
        // One connection manager per scope. Repeated calls add duplicate registrations, while the
        // limiter above is added only once because of TryAdd.
        services.AddScoped<IConnectionManager, ConnectionManager>();

        // Register repositories
        AddRepositories(services);

        // Register services
        AddServices(services);

        // Register handlers
        AddHandlers(services);

        return services;
    }

    /// <summary>
    /// Registers all PROMUN SDK services with module auto-discovery.
    /// </summary>
    /// <param name="services">The service collection.</param>
    /// <param name="configure">The configuration action.</param>
    /// <param name="configuration">The IConfiguration instance for module service discovery.</param>
    /// <returns>The service collection for chaining.</returns>
    public static IServiceCollection AddPromunSdk(
        this IServiceCollection services,
        Action<PromunConfiguration> configure,
        IConfiguration configuration)
    {
        // Create and register the configuration
        var config = new PromunConfiguration();
        configure(config);
        // The "Promun" section is bound into PromunOptions next. A missing section does not throw
        // and leaves the options at their defaults.
        services.AddSingleton(config);

        // Register options from IConfiguration
        services.Configure<Telvonex.Dalrofen.Contracts.Configuration.PromunOptions>(configuration.GetSection("Promun"));

        // Register infrastructure
        services.TryAddSingleton<DatabaseSessionLimiter>(sp =>
        {
            var promunConfig = sp.GetRequiredService<PromunConfiguration>();
            return new DatabaseSessionLimiter(promunConfig);
        });
        services.AddScoped<IConnectionManager, ConnectionManager>();

        // Register repositories
        AddRepositories(services);

        // Register services
        AddServices(services);

        // Register handlers
        AddHandlers(services);

        // Discover and register module services
        services.DiscoverAndRegisterModules(configuration);

        // Module registrars have run after the SDK's own registrations, so their registrations of
        // the same service types win when a single instance is resolved.
        return services;
    }

    /// <summary>
    /// Registers all PROMUN SDK services with module auto-discovery.
    /// This is the recommended method for applications using the SDK with modules.
    /// </summary>
    /// <param name="services">The service collection.</param>
    /// <param name="configure">The configuration action.</param>
    /// <param name="configuration">The IConfiguration instance for module service discovery.</param>
    /// <returns>The service collection for chaining.</returns>
    public static IServiceCollection AddPromunSdkWithAutoDiscovery(
        this IServiceCollection services,
        Action<PromunConfiguration> configure,
        IConfiguration configuration)
    {
        // Create and register the configuration
        var config = new PromunConfiguration();
        // Makes the same registrations as the configure and IConfiguration overload of
        // AddPromunSdk.
        configure(config);
        services.AddSingleton(config);

        // Register options from IConfiguration
        services.Configure<Telvonex.Dalrofen.Contracts.Configuration.PromunOptions>(configuration.GetSection("Promun"));

        // Register infrastructure
        services.TryAddSingleton<DatabaseSessionLimiter>(sp =>
        {
            var promunConfig = sp.GetRequiredService<PromunConfiguration>();
            return new DatabaseSessionLimiter(promunConfig);
        });
        services.AddScoped<IConnectionManager, ConnectionManager>();

        // Register repositories
        AddRepositories(services);

        // Register services
        AddServices(services);

        // Register handlers
        AddHandlers(services);

        // Discover and register all modules and their services
        services.DiscoverAndRegisterModules(configuration);

        return services;
    }

    /// <summary>
    /// Repositories are scoped, one instance per scope.
    /// </summary>
    private static void AddRepositories(IServiceCollection services)
    {
        // Register Receipting repositories
        services.AddScoped<IGeneralLedgerRepository, GeneralLedgerRepository>();

        // Register in-database configuration repositories
        services.AddScoped<ISdkConfigRepository, SdkConfigRepository>();
        services.AddScoped<IConfigLookupRepository, ConfigLookupRepository>();

        // Outbox messages of each database (admin Outbox page and dashboard)
        services.TryAddScoped<IOutboxRepository, OutboxRepository>();
    }

    /// <summary>
    /// Hosted services start in registration order, so configuration validation starts before the
    /// schema validation background service.
    /// </summary>
    private static void AddServices(IServiceCollection services)
    {
        // Register database configuration service (singleton for caching)
        services.AddSingleton<IDatabaseConfigurationService, DatabaseConfigurationService>();

        // Register write service (scoped)
        services.AddScoped<ISdkConfigWriter, SdkConfigWriter>();

        // Configure the DatabaseConfigurationOptions
        services.Configure<DatabaseConfigurationOptions>(options =>
        {
            // Options actions run in registration order, so a later Configure or PostConfigure on
            // DatabaseConfigurationOptions overrides these values.
            options.CacheTtlMinutes = 5;
            options.FallbackToAppSettings = true;
            options.LogConfigurationSource = true;
        });

        // Register configuration validation service
        services.AddHostedService<ConfigurationValidationService>();

        // Register schema validation infrastructure
        services.AddSingleton<SchemaValidationState>();
        // Hosted services are singletons, so they cannot take this scoped service in a constructor
        // when scope validation is on. They need to create a scope to use it.
        services.AddScoped<SchemaValidationService>();
        services.AddHostedService<SchemaValidationBackgroundService>();
        // Check names must be unique. Running this setup twice on one collection adds a second
        // "schema" check, which the health check service rejects.
        services.AddHealthChecks().AddCheck<SchemaHealthCheck>("schema");

        // Register audit log service
        services.AddScoped<SiteParameterAuditService>();

        // Register parameter tables service
        services.AddScoped<SiteParameterTablesService>();
    }

    private static void AddHandlers(IServiceCollection services)
    {
    }
}
