/*
 * Reads a JSON marker file that declares a maintenance window and caches the parsed result for
 * CacheTtl, so repeated checks rarely touch the disk. The path comes from an environment variable
 * when it is set, otherwise from a fixed folder under the common application-data directory. A
 * missing, unreadable, wrong-version, undated or expired marker all read as no window. Access to
 * the cache goes through a lock.
 */
using System.Text.Json;

namespace Telvonex.Dalrofen.Shared.Connection;

public static class MaintenanceMarker
{
    public const string FileName = "maintenance.json";

    public const int SupportedVersion = 1;

    public const string PathOverrideVariable = "PROMUN_DBA_MAINTENANCE_MARKER";

    private static readonly object CacheGate = new();

    private static readonly JsonSerializerOptions Json = new()
    {
        PropertyNameCaseInsensitive = true
    };

    private static MaintenanceWindow? _cached;
    private static DateTime _readAtUtc = DateTime.MinValue;

    public static TimeSpan CacheTtl { get; set; } = TimeSpan.FromSeconds(10);

    public static MaintenanceWindow? Current()
    {
        lock (CacheGate)
        {
            // A null result is cached too, so a marker created or removed mid-interval can go
            // unnoticed for up to CacheTtl unless Invalidate is called.
            if (DateTime.UtcNow - _readAtUtc < CacheTtl)
            {
                return _cached;
            }

            _cached = ReadFromDisk();
            _readAtUtc = DateTime.UtcNow;
            return _cached;
        }
    }

    public static void Invalidate()
    {
        lock (CacheGate)
        {
            _cached = null;
            // Resetting the timestamp to MinValue forces the next Current() call to read the disk.
            _readAtUtc = DateTime.MinValue;
        }
    }

    public static string MarkerPath
    {
        get
        {
            var overridePath = Environment.GetEnvironmentVariable(PathOverrideVariable);
            if (!string.IsNullOrEmpty(overridePath))
            {
                return overridePath;
            }

            var commonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            return Path.Combine(commonAppData, "Sample Vendor", "Promun", "dba", FileName);
        }
    }

    private static MaintenanceWindow? ReadFromDisk()
    {
        try
        {
            var path = MarkerPath;
            if (!File.Exists(path))
            {
                return null;
            }

            var window = JsonSerializer.Deserialize<MaintenanceWindow>(File.ReadAllText(path), Json);
            if (window == null)
            {
                return null;
            }

            if (window.Version != SupportedVersion)
            {
                return null;
            }

            // Expiry is checked only at read time, so a cached window can still be returned for up
            // to CacheTtl after it expires.
            if (window.ExpiresUtc is not { } expires || expires <= DateTimeOffset.UtcNow)
            {
                return null;
            }

            return window;
        }
        catch
        {
            return null;
        }
    }
}
