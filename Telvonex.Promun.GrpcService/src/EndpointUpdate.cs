/// <summary>
/// Represents a change of the exposed endpoint ports.
/// </summary>
/// <param name="HttpPort">
/// The new HTTP port to expose.
/// </param>
/// <param name="HttpsPort">
/// The new HTTPS port to expose.
/// </param>
internal sealed record EndpointUpdate(int HttpPort, int HttpsPort);
