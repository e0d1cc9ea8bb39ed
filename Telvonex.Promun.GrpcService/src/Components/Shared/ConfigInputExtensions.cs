using System.Globalization;

namespace Telvonex.Dalrofen.GrpcService.Components.Shared;

/// <summary>Helpers the setting cards use between stored values and the browser's inputs.</summary>
public static class ConfigInputExtensions
{
    private static readonly string[] StoredFormats = ["yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm", "o", "yyyy-MM-dd"];

    /// <summary>A stored date/time as a datetime-local input value (yyyy-MM-ddTHH:mm); null when it does not parse.</summary>
    public static string? ToHtmlDateTimeLocal(this string? value) =>
        DateTime.TryParseExact(value?.Trim(), StoredFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d)
        || DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)
            ? d.ToString("yyyy-MM-ddTHH:mm", CultureInfo.InvariantCulture)
            : null;

    /// <summary>A datetime-local input value as the stored text (yyyy-MM-dd HH:mm:ss); null when it does not parse.</summary>
    public static string? FromHtmlDateTimeLocal(this string? value) =>
        DateTime.TryParseExact(value?.Trim(), ["yyyy-MM-ddTHH:mm", "yyyy-MM-ddTHH:mm:ss"], CultureInfo.InvariantCulture, DateTimeStyles.None, out var d)
            ? d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
            : null;
}
