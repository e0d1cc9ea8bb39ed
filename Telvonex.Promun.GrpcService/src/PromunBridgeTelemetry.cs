/// <summary>
/// Identity this service reports in telemetry. One product-level service
/// name, never a second name for what the service is.
/// </summary>
internal static class PromunBridgeTelemetry
{
    /// <summary>
    /// The product this bridge belongs to, reported as a separate attribute.
    /// </summary>
    public const string Product = "promun-bridge";

    /// <summary>
    /// The single service name for telemetry; Product stays a separate attribute rather than a
    /// second name.
    /// </summary>
    public const string ServiceName = "Telvonex.Promun.GrpcService";
}
