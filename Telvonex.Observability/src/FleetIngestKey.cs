using System.Reflection;

namespace Telvonex.Observability;

/// <summary>
/// The fleet-wide Cloudflare Access client that every TELVONEX machine may present for telemetry
/// until it has its own.
/// </summary>
/// <remarks>
/// <para>
/// Baked in as assembly metadata when the binaries are built. A product's own
/// <c>TelvonexObservability:AccessClientId</c> configuration and the machine settings file both
/// take precedence.
/// </para>
/// <para>
/// The value is read once and cached.
/// </para>
/// </remarks>
public static class FleetIngestKey
{
    /// <summary>Assembly-metadata key for the client id.</summary>
    public const string ClientIdMetadataKey = "TelvonexObservability.FleetClientId";

    /// <summary>Assembly-metadata key for the client secret.</summary>
    public const string ClientSecretMetadataKey = "TelvonexObservability.FleetClientSecret";

    /// <summary>
    /// The credentials a machine may present before it has its own, or
    /// <c>null</c> when no key is baked and no override is set.
    /// </summary>
    public static (string ClientId, string ClientSecret)? Current
        => UseOverride ? Override : BuiltIn.Value;

    /// <summary>Test hook and nothing else: substitutes the value for the built-in one.</summary>
    internal static (string ClientId, string ClientSecret)? Override { get; set; }

    /// <summary>
    /// When this is set, Current returns Override even if it is null, so a test can simulate a
    /// build with no key.
    /// </summary>
    internal static bool UseOverride { get; set; }

    /// <summary>
    /// Reads the key out of assembly metadata: <c>null</c> unless both halves are present and
    /// non-blank. A half-configured build attaches no key at all rather than one that fails.
    /// </summary>
    public static (string ClientId, string ClientSecret)? FromMetadata(
        IEnumerable<AssemblyMetadataAttribute> metadata)
    {
        string? clientId = null;
        string? clientSecret = null;

        // If a key appears more than once, the last entry wins. Keys are compared ordinally and
        // are case-sensitive.
        foreach (var entry in metadata)
        {
            if (entry.Key == ClientIdMetadataKey)
            {
                clientId = entry.Value;
            }
            else if (entry.Key == ClientSecretMetadataKey)
            {
                clientSecret = entry.Value;
            }
        }

        // Both halves are checked for blankness before trimming. The returned values never carry
        // surrounding whitespace.
        return !string.IsNullOrWhiteSpace(clientId) && !string.IsNullOrWhiteSpace(clientSecret)
            ? (clientId!.Trim(), clientSecret!.Trim())
            : null;
    }

    // Read once, on first use.
    private static readonly System.Lazy<(string ClientId, string ClientSecret)?> BuiltIn
        = new(() => FromMetadata(typeof(FleetIngestKey).Assembly
            .GetCustomAttributes<AssemblyMetadataAttribute>()));
}
