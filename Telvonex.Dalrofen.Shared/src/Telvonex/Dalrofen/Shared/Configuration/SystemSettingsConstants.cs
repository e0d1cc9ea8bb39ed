namespace Telvonex.Dalrofen.Shared.Configuration;

/// <summary>
/// Common IANA timezone identifiers for SDK configuration UI lookups.
/// </summary>
public static class CommonTimezones
{
    /// <summary>
    /// These are IANA identifiers, so on Windows, resolving them needs a .NET build with ICU
    /// support; UTC comes first as the neutral default.
    /// </summary>
    public static readonly string[] All = new[]
    {
        "UTC",
        "Africa/Cairo", "Africa/Johannesburg", "Africa/Lagos", "Africa/Nairobi",
        "America/Chicago", "America/Los_Angeles", "America/New_York", "America/Toronto",
        "Asia/Colombo", "Asia/Dubai", "Asia/Hong_Kong", "Asia/Kolkata", "Asia/Shanghai",
        "Asia/Singapore", "Asia/Tokyo",
        "Australia/Melbourne", "Australia/Perth", "Australia/Sydney",
        "Europe/Berlin", "Europe/London", "Europe/Paris",
        "Pacific/Auckland", "Pacific/Fiji"
    };
}

/// <summary>
/// Common ISO 4217 currency codes for SDK configuration UI lookups.
/// </summary>
public static class CommonCurrencies
{
    /// <summary>
    /// These are suggestions for the UI, and nothing here limits a site to them.
    /// </summary>
    public static readonly string[] All = new[]
    {
        "AUD", "CAD", "CHF", "CNY", "EUR", "GBP", "HKD", "INR", "JPY",
        "KES", "NAD", "NGN", "NZD", "SGD", "USD", "ZAR", "ZMW", "ZWG", "ZWL"
    };
}

/// <summary>
/// .NET log level names for SDK configuration UI lookups.
/// </summary>
public static class LogLevels
{
    /// <summary>
    /// The names match the Microsoft.Extensions.Logging LogLevel members in rising order, so
    /// Enum.Parse accepts each one; None turns logging off.
    /// </summary>
    public static readonly string[] All = new[]
    {
        "Trace", "Debug", "Information", "Warning", "Error", "Critical", "None"
    };
}
