using Telvonex.Dalrofen.Contracts.Modules;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Telvonex.Dalrofen.DI;

/// <summary>
/// Service for discovering and registering modules and their services.
/// </summary>
public static class ModuleDiscoveryService
{
    /// <summary>
    /// Discovers and registers all modules and their service registrars.
    /// </summary>
    /// <param name="services">The service collection.</param>
    /// <param name="configuration">The configuration.</param>
    /// <param name="assemblyPatterns">Patterns to match module assemblies (default: Telvonex.Promun.Modules.*).</param>
    /// <returns>The service collection for chaining.</returns>
    public static IServiceCollection DiscoverAndRegisterModules(
        this IServiceCollection services,
        IConfiguration configuration,
        params string[] assemblyPatterns)
    {
        // Default pattern if none provided
        if (assemblyPatterns.Length == 0)
        {
            // Only used when no pattern is passed. With this default,
            // "Telvonex.Promun.Modules.Receipting" matches but a bare "Telvonex.Promun.Modules" does not,
            // because the trailing dot is required.
            assemblyPatterns = new[] { "Telvonex.Promun.Modules.*" };
        }

        // Discover assemblies
        var assemblies = GetModuleAssemblies(assemblyPatterns);

        // Discover modules
        var modules = DiscoverModules(assemblies);

        // Discover service registrars
        var registrars = DiscoverServiceRegistrars(assemblies);

        // Build temporary service provider for logging
        using var tempProvider = services.BuildServiceProvider();
        // The provider is built from the registrations made so far and is disposed when this
        // method returns. The logger is null when no ILoggerFactory is registered yet, so every
        // log call below is optional.
        var logger = tempProvider.GetService<ILoggerFactory>()?.CreateLogger("Telvonex.Promun.DI.ModuleDiscoveryService");

        if (logger != null)
        {
            logger.LogInformation(
                "Discovered {ModuleCount} modules and {RegistrarCount} service registrars",
                modules.Count,
                registrars.Count);
        }

        // Register modules
        foreach (var module in modules)
        {
            // Registered as IModule instances, so several modules can be resolved together as
            // IEnumerable<IModule>.
            services.AddSingleton(module);
            logger?.LogDebug(
                "Registered module: {ModuleName} v{ModuleVersion} (Enabled: {IsEnabled})",
                module.ModuleName,
                module.ModuleVersion,
                module.IsEnabledByDefault);
        }

        // Execute service registrars in priority order
        foreach (var registrar in registrars.OrderBy(r => r.Priority).ToList())
        {
            // Registrars run in ascending Priority. OrderBy is stable, so equal priorities keep
            // discovery order: assembly order, then type order within an assembly.
            try
            {
                registrar.RegisterServices(services, configuration);
                logger?.LogDebug(
                    "Executed service registrar: {RegistrarType} (Priority: {Priority})",
                    registrar.GetType().Name,
                    registrar.Priority);
            }
            catch (Exception ex)
            {
                // The exception is rethrown, so later registrars never run. Registrations already
                // made by earlier registrars stay in the collection.
                logger?.LogError(ex, "Failed to execute service registrar: {RegistrarType}", registrar.GetType().Name);
                throw;
            }
        }

        return services;
    }

    /// <summary>
    /// Only "*" is a wildcard and "." is literal. Other regex characters in a pattern keep their
    /// regex meaning. Matching is anchored to the whole name and ignores case.
    /// </summary>
    private static List<Assembly> GetModuleAssemblies(string[] patterns)
    {
        // Convert wildcard patterns to regex
        var regexes = patterns.Select(p => new Regex("^" + p.Replace(".", "\\.").Replace("*", ".*") + "$", RegexOptions.IgnoreCase)).ToList();
        bool Match(string? name) => name != null && regexes.Any(r => r.IsMatch(name));

        // Assemblies already loaded in the domain are taken first. The folder scan below only adds
        // ones that are missing.
        var assemblies = AppDomain.CurrentDomain.GetAssemblies().Where(a => Match(a.GetName().Name)).ToList();

        // Additional discovery: load assemblies from the application base directory that match the regex patterns
        foreach (var file in Directory.EnumerateFiles(AppContext.BaseDirectory, "*.dll"))
        {
            // The file name is compared with assembly names, so a DLL whose file name differs from
            // its assembly name can be loaded a second time.
            var fileName = Path.GetFileNameWithoutExtension(file);
            if (!Match(fileName))
                continue;

            if (assemblies.Any(a => string.Equals(a.GetName().Name, fileName, StringComparison.OrdinalIgnoreCase)))
                continue;

            try
            {
                // Load failures are written to the console because no logger exists at this stage.
                // One bad file does not stop the scan.
                var loaded = Assembly.LoadFrom(file);
                assemblies.Add(loaded);
            }
            catch (Exception ex)
            {
                // Log but continue trying to load other assemblies
                Console.WriteLine($"Warning: Could not load assembly from {file}: {ex.Message}");
            }
        }

        return assemblies.Distinct().ToList();
    }

    private static List<IModule> DiscoverModules(List<Assembly> assemblies)
    {
        var modules = new List<IModule>();

        foreach (var assembly in assemblies)
        {
            try
            {
                // Activator.CreateInstance needs a public parameterless constructor.
                // MissingMethodException and constructor exceptions are not caught here and abort
                // startup.
                var foundModules = assembly.GetTypes()
                    .Where(t => t?.IsClass == true && !t.IsAbstract && typeof(IModule).IsAssignableFrom(t))
                    .ToList();

                foreach (var module in foundModules.Select(t => Activator.CreateInstance(t) as IModule))
                {
                    if (module != null)
                    {
                        modules.Add(module);
                    }
                }
            }
            catch (ReflectionTypeLoadException ex)
            {
                // A type load failure skips the whole assembly, including any types that did load.
                Console.WriteLine($"Warning: Could not load types from assembly {assembly.FullName}: {ex.Message}");
                // Continue with other assemblies
            }
        }

        return modules;
    }

    private static List<IModuleServiceRegistrar> DiscoverServiceRegistrars(List<Assembly> assemblies)
    {
        var registrars = new List<IModuleServiceRegistrar>();

        foreach (var assembly in assemblies)
        {
            try
            {
                var foundRegistrars = assembly.GetTypes()
                    .Where(t => t?.IsClass == true && !t.IsAbstract && typeof(IModuleServiceRegistrar).IsAssignableFrom(t))
                    .ToList();

                // A class implementing both IModule and this interface gets a separate instance
                // here.
                foreach (var registrar in foundRegistrars.Select(t => Activator.CreateInstance(t) as IModuleServiceRegistrar))
                {
                    if (registrar != null)
                    {
                        registrars.Add(registrar);
                    }
                }
            }
            catch (ReflectionTypeLoadException ex)
            {
                Console.WriteLine($"Warning: Could not load types from assembly {assembly.FullName}: {ex.Message}");
                // Continue with other assemblies
            }
        }

        return registrars;
    }
}
