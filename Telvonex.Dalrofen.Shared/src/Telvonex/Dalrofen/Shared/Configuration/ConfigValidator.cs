/*
 * Checks one stored setting against its registry entry and reports the first rule it breaks as a
 * ConfigValidationResult. Validate runs in a fixed order: the blank check, the type parse, the
 * allowed-value list, then the regex. OutOfRange serves both numeric types.
 */
using System.Globalization;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace Telvonex.Dalrofen.Shared.Configuration;

public sealed record ConfigValidationResult(bool IsValid, string? ErrorMessage)
{
    /// <summary>
    /// One shared instance for every passing result, since a valid result carries no message.
    /// </summary>
    public static readonly ConfigValidationResult Valid = new(true, null);
    public static ConfigValidationResult Invalid(string message) => new(false, message);
}

/// <summary>Checks an sdk_configs value against its registry metadata (type, range, allowed values, pattern).</summary>
public static class ConfigValidator
{
    public static ConfigValidationResult Validate(SdkConfig config, ConfigMetadata metadata)
    {
        // A null value is handled as blank, so a missing value and an empty one get the same
        // answer.
        var value = config.ConfigValue ?? string.Empty;
        var key = metadata.Key;

        // A blank value skips every other check and fails only when the entry is required.
        if (string.IsNullOrWhiteSpace(value))
            return metadata.IsRequired ? ConfigValidationResult.Invalid($"'{key}' is required.") : ConfigValidationResult.Valid;

        switch (metadata.Type)
        {
            // When parsing succeeds the guard is false, no case matches, and control goes on to
            // the list and pattern checks; bool.TryParse accepts 'True' or 'false' in any letter
            // case.
            case ConfigType.Boolean when !bool.TryParse(value, out _):
                return ConfigValidationResult.Invalid($"'{key}' must be true or false.");
            case ConfigType.Integer:
                // Parsed as long, so a value beyond int range still gets a range message rather
                // than a format message when a max is set.
                if (!long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i))
                    return ConfigValidationResult.Invalid($"'{key}' must be a whole number.");
                if (OutOfRange(i, metadata) is { } intError) return intError;
                break;
            case ConfigType.Decimal:
                // NumberStyles.Number admits a sign and thousands separators, so '1,000.50' reads
                // as 1000.50.
                if (!decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out var d))
                    return ConfigValidationResult.Invalid($"'{key}' must be a number.");
                if (OutOfRange(d, metadata) is { } decError) return decError;
                break;
            case ConfigType.DateTime when !DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out _):
                return ConfigValidationResult.Invalid($"'{key}' must be a date/time.");
            case ConfigType.Json:
                // Only whether the text parses matters; the document is disposed at once.
                try { using var _ = JsonDocument.Parse(value); }
                catch (JsonException) { return ConfigValidationResult.Invalid($"'{key}' must be valid JSON."); }
                break;
        }

        // The match ignores case, so 'p' passes for P, M or C.
        if (metadata.ValidValues is { Length: > 0 } valid && !valid.Contains(value, StringComparer.OrdinalIgnoreCase))
            return ConfigValidationResult.Invalid($"'{key}' must be one of: {string.Join(", ", valid)}.");

        // The regex is case-sensitive and runs on the untrimmed value; TrimEnd drops the trailing
        // space when GetPatternHint gives no hint.
        if (!string.IsNullOrEmpty(metadata.ValidationPattern) && !Regex.IsMatch(value, metadata.ValidationPattern))
            return ConfigValidationResult.Invalid($"'{key}' has an invalid format. {key.GetPatternHint()}".TrimEnd());

        return ConfigValidationResult.Valid;
    }

    /// <summary>
    /// Both bounds are inclusive: with min 100, the value 100 passes and 99 fails.
    /// </summary>
    private static ConfigValidationResult? OutOfRange(decimal value, ConfigMetadata m)
    {
        if (m.MinValue is { } min && value < min)
            return ConfigValidationResult.Invalid($"'{m.Key}' must be at least {min}.");
        if (m.MaxValue is { } max && value > max)
            return ConfigValidationResult.Invalid($"'{m.Key}' must be at most {max}.");
        return null;
    }
}
