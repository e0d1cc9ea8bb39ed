/*
 * Settings for DatabaseConfigurationService, with defaults of a five-minute cache lifetime,
 * app-settings fallback switched on and source logging switched on.
 */
namespace Telvonex.Dalrofen.Shared.Configuration;

/// <summary>Options of DatabaseConfigurationService.</summary>
public class DatabaseConfigurationOptions
{
    public double CacheTtlMinutes { get; set; } = 5;
    public bool FallbackToAppSettings { get; set; } = true;
    public bool LogConfigurationSource { get; set; } = true;
}
