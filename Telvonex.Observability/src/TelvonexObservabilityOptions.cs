namespace Telvonex.Observability;

/// <summary>
/// How an TELVONEX product exports OpenTelemetry data. The defaults send OTLP to the fleet gateway,
/// with the machine identity attached as resource attributes. Products normally leave these at
/// their defaults; they differ in <see cref="ServiceName"/> and sampling.
/// </summary>
public sealed class TelvonexObservabilityOptions
{
    /// <summary>
    /// This configuration section is bound by the resolver. It is also the section that supplies
    /// MachineSettingsPath before the bind.
    /// </summary>
    public const string SectionName = "TelvonexObservability";
    public const string DefaultEndpoint = "https://otlp.fleet-gateway.example";

    /// <summary>
    /// Master switch. This defaults to <c>true</c> and a product opts <i>out</i>.
    /// </summary>
    public bool Enabled { get; set; } = true;

    /// <summary>Capture spans.</summary>
    public bool TracesEnabled { get; set; } = true;

    /// <summary>Capture metrics.</summary>
    public bool MetricsEnabled { get; set; } = true;

    /// <summary>
    /// Capture logs: <c>ILogger</c> output is bridged to the collector. Defaults to on.
    /// </summary>
    public bool LogsEnabled { get; set; } = true;

    /// <summary>
    /// Carry the formatted message text on each exported record, not just the template. On by
    /// default. A product whose messages can carry secrets turns this off and relies on
    /// structured state only.
    /// </summary>
    public bool LogsIncludeFormattedMessage { get; set; } = true;

    /// <summary>Carry <c>ILogger</c> scopes as attributes on each record. Off, records carry only their own state.</summary>
    public bool LogsIncludeScopes { get; set; } = true;

    /// <summary>The OpenTelemetry service name. Each product sets its own.</summary>
    public string ServiceName { get; set; } = string.Empty;

    /// <summary>The TELVONEX product key the resource attributes carry.</summary>
    public string Product { get; set; } = string.Empty;

    /// <summary>Let the agent's per-product feature file (<see cref="AgentFeatureFile"/>) switch the signals.</summary>
    public bool FollowAgentFeatures { get; set; }

    /// <summary>The agent's folder; null means <see cref="AgentFeatureFile.DefaultRoot"/>.</summary>
    public string? AgentRoot { get; set; }

    /// <summary>The service version. Resolution fills it from the entry assembly when unset.</summary>
    public string? ServiceVersion { get; set; }

    /// <summary>The client this machine reports as.</summary>
    public string? ClientId { get; set; }

    /// <summary>The site this machine reports as. Resolution falls back to the machine name.</summary>
    public string? SiteId { get; set; }

    /// <summary>The deployment environment. Resolution lowercases it.</summary>
    public string? Environment { get; set; }

    /// <summary>The OTLP/HTTP endpoint base URL. Signals are sent to <c>/v1/traces</c>, <c>/v1/metrics</c>, <c>/v1/logs</c>.</summary>
    public string Endpoint { get; set; } = DefaultEndpoint;

    /// <summary>
    /// Whether to present the fleet client id and secret. Default <c>true</c>: the fleet key
    /// lets a machine send when no credentials of its own exist yet. Set <c>false</c> to require
    /// a product's own credentials.
    /// </summary>
    public bool UseFleetKey { get; set; } = true;

    /// <summary>The Cloudflare Access client id.</summary>
    public string? AccessClientId { get; set; }

    /// <summary>The Cloudflare Access client secret.</summary>
    public string? AccessClientSecret { get; set; }

    /// <summary>
    /// Where the machine identity came from, for the diagnostic line: configured, or derived from
    /// the entitlement source and which one.
    /// </summary>
    public string ClientIdSource { get; set; } = "none";

    /// <summary>
    /// Where the Access credentials come from, for the diagnostic line: the client's own
    /// credentials, or the fleet key.
    /// </summary>
    public string CredentialSource { get; set; } = "none";

    /// <summary>Prometheus scrape endpoint path.</summary>
    public string PrometheusPath { get; set; } = "/metrics";

    /// <summary>Expose a Prometheus scrape endpoint at <see cref="PrometheusPath"/>.</summary>
    public bool PrometheusEndpointEnabled { get; set; }

    /// <summary>Capture Entity Framework instrumentation.</summary>
    public bool EntityFrameworkInstrumentationEnabled { get; set; }

    /// <summary>
    /// Trace sampling ratio, 0 to 1.
    /// </summary>
    public double TraceSampleRatio { get; set; } = 0.10;

    /// <summary>
    /// The machine-settings file that carries <c>ClientId</c>, <c>SiteId</c>, <c>Endpoint</c>, the
    /// Access client id and secret and <c>Environment</c> for this machine. <c>null</c> means the
    /// shared default, <see cref="MachineObservabilitySettings.DefaultPath"/>. See
    /// <see cref="MachineObservabilitySettings"/>.
    /// </summary>
    public string? MachineSettingsPath { get; set; }

    /// <summary>
    /// Which machine-settings file was applied, or why none was.
    /// <see cref="TelvonexObservabilityOptions.ExportStatus"/> is the one-line summary.
    /// </summary>
    public string? MachineSettings { get; set; }

    /// <summary>
    /// The one-line answer to "is this sending?", naming what is missing when the answer is
    /// no.
    /// </summary>
    public string ExportStatus
    {
        // The checks run in this order so a disabled process reports "off" even when it could
        // export, and the failure reason is worked out only when it is neither off nor exporting.
        get
        {
            if (!Enabled)
            {
                return "Observability: off (TelvonexObservability:Enabled = false).";
            }

            if (Exporting)
            {
                // The access summary names the Access client id and where it came from, but never
                // prints the secret.
                var access = HasAccessCredentials ? $"{CredentialSource}, Access token {AccessClientId}" : "no token";
                return
                    $"Observability: exporting to {Endpoint} as client {ClientId ?? "unknown (no product has derived it yet)"} [{ClientIdSource}], site {SiteId ?? "(none)"} ({access}).";
            }

            // This branch is reached only when the endpoint is not an absolute URI, or it is the
            // fleet gateway without both credentials. A non-gateway absolute endpoint always
            // counts as exporting.
            var reason = !Uri.TryCreate(Endpoint, UriKind.Absolute, out _)
                ? $"endpoint '{Endpoint}' is not an absolute URI"
                : string.IsNullOrWhiteSpace(AccessClientId)
                    ? "no client token and this build carries no fleet key"
                    : "no Access client secret";

            // The machine-settings outcome is added so the one line also shows whether the
            // settings file was found, read or rejected.
            return $"Observability: not exporting: {reason} for {Endpoint}; {MachineSettings ?? "machine settings not read"}.";
        }
    }

    /// <summary>
    /// Whether both Cloudflare Access credentials are present. They are sent as
    /// <c>CF-Access-Client-*</c> headers.
    /// </summary>
    public bool HasAccessCredentials => !string.IsNullOrWhiteSpace(AccessClientId) && !string.IsNullOrWhiteSpace(AccessClientSecret);

    /// <summary>
    /// Whether this options instance is able to export at all: an absolute endpoint, and either
    /// Access credentials it can present or an endpoint other than the fleet gateway, which does
    /// not need them.
    /// </summary>
    public bool ExportConfigured =>
        Uri.TryCreate(Endpoint, UriKind.Absolute, out _)
        && (HasAccessCredentials || !IsDefaultGateway(new Uri(Endpoint)));

    /// <summary>
    /// Whether this process both wants to export and can: <see cref="Enabled"/> and
    /// <see cref="ExportConfigured"/>.
    /// </summary>
    public bool Exporting => Enabled && ExportConfigured;

    /// <summary>
    /// Whether <see cref="Endpoint"/> is the fleet gateway itself, the only endpoint the fleet
    /// key may be presented to. A client that has pointed <see cref="Endpoint"/> elsewhere keeps
    /// whatever credentials it was given, otherwise an endpoint override would leak the fleet
    /// credential to it.
    /// </summary>
    public bool IsDefaultGatewayEndpoint
        => Uri.TryCreate(Endpoint, UriKind.Absolute, out var uri)
           && IsDefaultGateway(uri);

    private static bool IsDefaultGateway(Uri endpoint)
        => Uri.TryCreate(DefaultEndpoint, UriKind.Absolute, out var gateway)
           && string.Equals(endpoint.Host, gateway.Host, StringComparison.OrdinalIgnoreCase);

    /// <summary>Activity sources to capture.</summary>
    public IList<string> ActivitySources { get; } = new List<string>();

    /// <summary>Meter names to capture.</summary>
    public IList<string> Meters { get; } = new List<string>();

    /// <summary>Metric export interval, in seconds.</summary>
    public int MetricExportIntervalSeconds { get; set; } = 60;
}
