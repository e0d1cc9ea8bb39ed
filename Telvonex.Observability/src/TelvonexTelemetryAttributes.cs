using System;

namespace Telvonex.Observability;

/// <summary>
/// Standard OpenTelemetry-compatible attribute names used across the Telvonex fleet.
/// These names are stable and cross all telemetry signals.
/// </summary>
public static class TelvonexTelemetryAttributes
{
    /// <summary>Product name (e.g. "mtume", "sage", "promun", "my-unipay").</summary>
    public const string Product = "telvonex.product";

    /// <summary>Stable client identifier.</summary>
    public const string ClientId = "telvonex.client.id";

    /// <summary>Stable site/branch/department/terminal identifier.</summary>
    public const string SiteId = "telvonex.site.id";

    /// <summary>OpenTelemetry service name.</summary>
    public const string ServiceName = "service.name";

    /// <summary>OpenTelemetry service version.</summary>
    public const string ServiceVersion = "service.version";

    /// <summary>OpenTelemetry host name.</summary>
    public const string HostName = "host.name";

    /// <summary>OpenTelemetry deployment environment name.</summary>
    public const string Environment = "deployment.environment.name";
}
