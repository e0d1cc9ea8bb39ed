/*
 * Reads a per-product JSON feature file under a shared data folder and uses it to switch telemetry
 * signals in an options object. Apply checks the opt-in flag and a local setting, then calls Read.
 * Read builds the file path from a sanitized product name, rejects expired or malformed files, and
 * reports three feature flags. A missing, expired or unreadable file yields null, and Apply then
 * leaves the options unchanged.
 */
using System.Text.Json;

namespace Telvonex.Observability;

public static class AgentFeatureFile
{
    public const string MetricsFeature = "support.telemetry.metrics";
    public const string TracesFeature = "support.telemetry.traces";
    public const string LogsPushFeature = "support.telemetry.logs.push";

    public static string DefaultRoot => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Contoso Software", "Telemetry");

    public static AgentTelemetryFeatures? Read(string product, string? root = null, DateTimeOffset? now = null)
    {
        if (string.IsNullOrWhiteSpace(product))
            return null;

        var path = Path.Combine(root ?? DefaultRoot, "features", SafeName(product) + ".json");
        try
        {
            if (!File.Exists(path))
                return null;

            using var document = JsonDocument.Parse(File.ReadAllText(path));
            var root2 = document.RootElement;
            // A missing ExpiresAt, or one at or before now, makes the file count as absent; now
            // defaults to the current UTC time.
            if (!TryGet(root2, "ExpiresAt", out var expires) || expires.GetDateTimeOffset() <= (now ?? DateTimeOffset.UtcNow))
                return null;
            if (!TryGet(root2, "Product", out var productElement) || !TryGet(productElement, "Features", out var features))
                return null;

            return new AgentTelemetryFeatures(IsEnabled(features, MetricsFeature), IsEnabled(features, TracesFeature), IsEnabled(features, LogsPushFeature));
        }
        catch (Exception exception) when (exception is IOException or UnauthorizedAccessException or JsonException or FormatException or InvalidOperationException)
        {
            return null;
        }
    }

    public static void Apply(TelvonexObservabilityOptions options, string? localEnabledSetting, DateTimeOffset? now = null)
    {
        if (!options.FollowAgentFeatures)
            return;
        // Only a local setting that parses as false blocks the file; null, unparsable text or true
        // lets it apply.
        if (bool.TryParse(localEnabledSetting, out var enabled) && enabled == false)
            return;

        var features = Read(options.Product, options.AgentRoot, now);
        if (features is null)
            return;

        options.MetricsEnabled = features.Metrics;
        options.TracesEnabled = features.Traces;
        options.LogsEnabled = features.Logs;
        // With all three flags false, Enabled also becomes false.
        options.Enabled = features.Metrics || features.Traces || features.Logs;
    }

    /// <summary>
    /// Only a JSON true counts, so a string "true" or a missing Enabled reads as off.
    /// </summary>
    private static bool IsEnabled(JsonElement features, string feature) =>
        TryGet(features, feature, out var value) && TryGet(value, "Enabled", out var enabled) && enabled.ValueKind == JsonValueKind.True;

    private static bool TryGet(JsonElement element, string name, out JsonElement value)
    {
        value = default;
        if (element.ValueKind != JsonValueKind.Object)
            return false;

        foreach (var property in element.EnumerateObject())
        {
            // Names match ignoring case, and the first match in document order wins.
            if (property.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
            {
                value = property.Value;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Lowercases the value and turns every character other than an ASCII letter, digit or hyphen
    /// into a hyphen, so "My App.v2" becomes "my-app-v2".
    /// </summary>
    internal static string SafeName(string value) => string.Concat(value.ToLowerInvariant().Select(c => char.IsAsciiLetterOrDigit(c) || c == '-' ? c : '-'));
}
