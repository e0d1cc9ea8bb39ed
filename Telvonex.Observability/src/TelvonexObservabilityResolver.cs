using System.Reflection;
using Microsoft.Extensions.Configuration;

namespace Telvonex.Observability;

/// <summary>
/// Resolves <see cref="TelvonexObservabilityOptions"/> from configuration plus the machine's
/// identity. Kept in the abstractions assembly so a product can compute its resource
/// attributes without taking a dependency on the OpenTelemetry exporter packages.
/// </summary>
public static class TelvonexObservabilityResolver
{
    /// <summary>
    /// Precedence, lowest first: the machine-settings file, then the configuration section, then
    /// the configure delegate, then the defaults filled in below. Only blank values get those
    /// defaults. A null configuration throws.
    /// </summary>
    public static TelvonexObservabilityOptions Resolve(
        IConfiguration configuration,
        string product,
        string? serviceName = null,
        string? hostEnvironmentName = null,
        Action<TelvonexObservabilityOptions>? configure = null)
    {
        if (configuration is null)
        {
            throw new ArgumentNullException(nameof(configuration));
        }

        // A blank serviceName falls back to the product key, so ServiceName is never blank unless
        // product is.
        var options = new TelvonexObservabilityOptions
        {
            Product = product,
            ServiceName = string.IsNullOrWhiteSpace(serviceName) ? product : serviceName!,
        };

        // MachineSettingsPath is read straight from the section because the file has to be applied
        // before the section is bound.
        var section = configuration.GetSection(TelvonexObservabilityOptions.SectionName);

        // The machine-settings file is the lowest-precedence bind: it reads as if it were
        // `TelvonexObservability` and the product's own configuration then overrides it value by
        // value.
        MachineObservabilitySettings.ApplyTo(options, section["MachineSettingsPath"]);

        // Whether the machine settings file (rather than a binding) supplied the Access tokens,
        // for the diagnostic line's credential source.
        var fromMachineSettings = options.HasAccessCredentials;

        // Bind overwrites only the keys the section actually has, so any file value without a
        // matching configuration key survives.
        ConfigurationBinder.Bind(section, options);
        configure?.Invoke(options);

        // This is computed before the fleet-key substitution below. That substitution can replace
        // "none" with "fleet key" afterwards.
        options.CredentialSource = !options.HasAccessCredentials
            ? "none"
            : fromMachineSettings && !TokenOverridden(section)
                ? "client token (machine settings)"
                : "client token (configuration)";

        if (string.IsNullOrWhiteSpace(options.ServiceVersion))
        {
            // This can stay null when there is no entry assembly or it has no version.
            // ResourceAttributes then leaves service.version out.
            options.ServiceVersion = Assembly.GetEntryAssembly()?.GetName().Version?.ToString();
        }

        // The host's environment name, or `production` when none is given, so a machine that
        // was never told otherwise reports into the monitored environment. The value is
        // lowercased so every product reports the same spelling.
        if (string.IsNullOrWhiteSpace(options.Environment))
        {
            options.Environment = string.IsNullOrWhiteSpace(hostEnvironmentName)
                ? "production"
                : hostEnvironmentName;
        }

        // This runs after the fallback, so Environment is never null from here on. For example,
        // "Staging" becomes "staging".
        options.Environment = options.Environment.ToLowerInvariant();

        if (string.IsNullOrWhiteSpace(options.Endpoint))
        {
            options.Endpoint = TelvonexObservabilityOptions.DefaultEndpoint;
        }

        options.Endpoint = options.Endpoint.TrimEnd('/');

        // Only when the endpoint is still the fleet gateway, and only when this product did not
        // bring its own credentials. Overriding `Endpoint` makes the whole substitution stop:
        // the key is never presented to an endpoint it was not minted for.
        if (!options.HasAccessCredentials && options.UseFleetKey && options.IsDefaultGatewayEndpoint
            && FleetIngestKey.Current is { } fleet)
        {
            (options.AccessClientId, options.AccessClientSecret) = fleet;
            options.CredentialSource = "fleet key";
        }

        // When no client id is configured, the identity this machine already derived is used.
        if (string.IsNullOrWhiteSpace(options.ClientId))
        {
            // Read returns null for a missing or malformed identity file. ClientId then stays
            // unset and ClientIdSource stays "none".
            if (MachineIdentity.Read(MachineIdentityPath(options)) is { } persisted)
            {
                options.ClientId = persisted.ClientId;
                options.ClientIdSource = $"derived from {persisted.Source}";
            }
        }
        else
        {
            options.ClientIdSource = "configured";
        }

        if (string.IsNullOrWhiteSpace(options.SiteId))
        {
            // The site fallback is lowercased, while the host.name attribute keeps the machine
            // name's own case.
            options.SiteId = Environment.MachineName.ToLowerInvariant();
        }

        return options;
    }

    /// <summary>
    /// Where this product's derived identity is persisted: beside the machine-settings file when
    /// one is configured, otherwise <see cref="MachineIdentity.DefaultPath"/>.
    /// </summary>
    public static string MachineIdentityPath(TelvonexObservabilityOptions options) =>
        string.IsNullOrWhiteSpace(options.MachineSettingsPath)
            ? MachineIdentity.DefaultPath
            : Path.Combine(Path.GetDirectoryName(options.MachineSettingsPath) ?? ".", "identity.json");

    /// <summary>
    /// Whether the configuration section sets a credential: resolution then attributes the
    /// credentials to configuration rather than to the machine settings file.
    /// </summary>
    private static bool TokenOverridden(IConfigurationSection section)
        => !string.IsNullOrWhiteSpace(section["AccessClientId"])
           || !string.IsNullOrWhiteSpace(section["AccessClientSecret"]);

    public static Uri SignalEndpoint(TelvonexObservabilityOptions options, string signal)
        => new($"{options.Endpoint.TrimEnd('/')}/v1/{signal}");

    /// <summary>
    /// The Cloudflare Access service credentials. Empty for an unconfigured product: sending
    /// empty credential headers would override nothing and only invite a confusing rejection,
    /// so they are omitted and the product reports that it is not exporting.
    /// </summary>
    public static IReadOnlyDictionary<string, string> Headers(TelvonexObservabilityOptions options)
    {
        // A new empty dictionary is returned on every call, so callers can add to it without
        // affecting other calls.
        if (!options.HasAccessCredentials)
        {
            return new Dictionary<string, string>();
        }

        return new Dictionary<string, string>
        {
            ["CF-Access-Client-Id"] = options.AccessClientId!,
            ["CF-Access-Client-Secret"] = options.AccessClientSecret!,
        };
    }

    /// <summary>
    /// The "production" fallback only matters for options that did not go through Resolve, which
    /// always sets Environment.
    /// </summary>
    public static Dictionary<string, object> ResourceAttributes(TelvonexObservabilityOptions options)
    {
        var attributes = new Dictionary<string, object>
        {
            ["service.name"] = options.ServiceName,
            ["telvonex.product"] = options.Product,
            ["host.name"] = Environment.MachineName,
            ["deployment.environment.name"] = options.Environment ?? "production",
        };

        if (!string.IsNullOrWhiteSpace(options.ServiceVersion))
        {
            attributes["service.version"] = options.ServiceVersion!;
        }

        if (!string.IsNullOrWhiteSpace(options.ClientId))
        {
            attributes["telvonex.client.id"] = options.ClientId!;
        }

        if (!string.IsNullOrWhiteSpace(options.SiteId))
        {
            attributes["telvonex.site.id"] = options.SiteId!;
        }

        return attributes;
    }
}
