/*
 * Keeps named connection strings in a JSON file, each value encrypted with Windows DPAPI at
 * machine scope and stored as Base64 text. SetConnectionString and DeleteConnectionString read the
 * whole file, change one key and rewrite it through a temporary file that is moved over the
 * target, while the getters decrypt on demand. Each public method that touches the file holds one
 * static lock, so calls within a process are serialized, though other processes are not covered.
 * The file location comes from the environment variables, or from _testStorePath when that is set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.Versioning;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace Telvonex.Dalrofen.SecureConfig;

[SupportedOSPlatform("windows")]
public static class SecureConfigStore
{
    /// <summary>
    /// Guards each read-modify-write sequence so two threads never interleave a read of the file
    /// with a rewrite of it.
    /// </summary>
    private static readonly object _lock = new();
    private static readonly JsonSerializerOptions _jsonOptions = new()
    {
        WriteIndented = true,
        PropertyNameCaseInsensitive = true
    };

    /// <summary>
    /// When non-null, overrides the computed location for every read and write; being internal,
    /// only this assembly and its friend assemblies can set it.
    /// </summary>
    internal static string? _testStorePath;

    /// <summary>
    /// Evaluated on each access, so a changed environment or _testStorePath takes effect on the
    /// next call.
    /// </summary>
    public static string StorePath => _testStorePath ?? ComputeStorePath();

    private static string ComputeStorePath()
    {
        // ASPNETCORE_ENVIRONMENT takes precedence over DOTNET_ENVIRONMENT; with neither set, the
        // machine-wide location is used.
        var env = (Environment.GetEnvironmentVariable("ASPNETCORE_ENVIRONMENT")
            ?? Environment.GetEnvironmentVariable("DOTNET_ENVIRONMENT")
            ?? "Production");

        var isDev = env.Equals("Development", StringComparison.OrdinalIgnoreCase);

        if (isDev)
        {
            // In Development the file lives in the source tree at
            // <root>/data/service/secure-config.json.
            return Path.Combine(FindProjectRoot(), "data", "service", "secure-config.json");
        }

        // CommonApplicationData is a machine-wide folder shared by all users, not a per-user
        // profile.
        return Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            "Northwind Software", "Promun", "secure-config.json");
    }

    private static string FindProjectRoot()
    {
        // Walks upward from the application's base directory, so running from a bin output folder
        // still finds the repository root.
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (dir != null)
        {
            // A directory counts as the root if it holds a .slnx or .sln file, or has both src and
            // tools subdirectories.
            if (dir.GetFiles("*.slnx").Length > 0
                || dir.GetFiles("*.sln").Length > 0
                || (dir.GetDirectories("src").Length > 0 && dir.GetDirectories("tools").Length > 0))
            {
                return dir.FullName;
            }

            dir = dir.Parent;
        }

        // Reached when no ancestor up to the filesystem root matches.
        return Directory.GetCurrentDirectory();
    }

    public static void SetConnectionString(string dbName, string plainTextValue)
    {
        // Encryption runs outside the lock because it needs no file state; LocalMachine scope lets
        // any process on this machine decrypt, but not other machines.
        var encrypted = Convert.ToBase64String(
            ProtectedData.Protect(Encoding.UTF8.GetBytes(plainTextValue), null, DataProtectionScope.LocalMachine));

        lock (_lock)
        {
            // The directory must exist before WriteRaw creates its temporary file beside the
            // target.
            EnsureDirectoryExists();
            // An unreadable file throws here, so other stored keys are never replaced; a file that
            // cannot be parsed holds no readable keys and is replaced, as 'setup' expects.
            var path = StorePath;
            Dictionary<string, string>? data = null;
            if (File.Exists(path))
            {
                var json = File.ReadAllText(path);
                // A JSON null literal deserializes to null and is then handled like a missing
                // file.
                try { data = JsonSerializer.Deserialize<Dictionary<string, string>>(json, _jsonOptions); }
                catch (JsonException) { /* corrupted: replaced below */ }
            }
            data ??= new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // Replaces any existing entry with the same name.
            data[dbName] = encrypted;
            WriteRaw(data);
        }
    }

    public static string? GetConnectionString(string dbName)
    {
        lock (_lock)
        {
            var data = ReadRaw();
            // A missing name returns null just like an undecryptable value, so callers cannot tell
            // the two apart.
            if (!data.TryGetValue(dbName, out var encrypted))
            {
                return null;
            }

            try
            {
                // Values written on another machine or edited by hand fail here with
                // CryptographicException or FormatException.
                var bytes = Convert.FromBase64String(encrypted);
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(bytes, null, DataProtectionScope.LocalMachine));
            }
            catch (Exception ex) when (ex is CryptographicException or FormatException)
            {
                return null;
            }
        }
    }

    public static Dictionary<string, string> GetAllConnectionStrings()
    {
        // Only entries that decrypt successfully are copied into this result.
        var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        lock (_lock)
        {
            var data = ReadRaw();
            foreach (var (key, encrypted) in data)
            {
                try
                {
                    var bytes = Convert.FromBase64String(encrypted);
                    result[key] = Encoding.UTF8.GetString(ProtectedData.Unprotect(bytes, null, DataProtectionScope.LocalMachine));
                }
                catch (Exception ex) when (ex is CryptographicException or FormatException)
                {
                    // skip values that cannot be decrypted (wrong machine, corrupted)
                }
            }
        }

        return result;
    }

    public static void DeleteConnectionString(string dbName)
    {
        lock (_lock)
        {
            // With no file there is nothing to remove, and nothing is written.
            if (!File.Exists(StorePath))
            {
                return;
            }

            var data = ReadRaw();
            // The file is rewritten only when the name was present.
            if (data.Remove(dbName))
            {
                WriteRaw(data);
            }
        }
    }

    /// <summary>
    /// Never throws for parse, I/O or access errors; it reports to stderr and returns an empty
    /// dictionary, so callers see an empty store.
    /// </summary>
    private static Dictionary<string, string> ReadRaw()
    {
        var path = StorePath;
        if (!File.Exists(path))
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }

        try
        {
            return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path), _jsonOptions)
                ?? new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }
        catch (JsonException ex)
        {
            var message = $"[SecureConfigStore] secure-config.json at '{path}' is corrupted and cannot be parsed. " +
                $"Run 'telvonex-promun-config setup' to reconfigure. Error: {ex.Message}";
            try
            {
                // Only the corrupted-file case also goes to the Windows Application event log; the
                // I/O and access cases below use stderr alone.
                using var eventLog = new EventLog("Application");
                eventLog.Source = "Telvonex Promun";
                eventLog.WriteEntry(message, EventLogEntryType.Error);
            }
            catch
            {
                // Event Log may fail in containers/non-elevated contexts — fall through to stderr
            }

            Console.Error.WriteLine(message);
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }
        catch (IOException ex)
        {
            var message = $"[SecureConfigStore] Failed to read secure-config.json at '{path}'. " +
                $"Error: {ex.Message}";
            Console.Error.WriteLine(message);
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }
        catch (UnauthorizedAccessException ex)
        {
            var message = $"[SecureConfigStore] Failed to read secure-config.json at '{path}'. " +
                $"Error: {ex.Message}";
            Console.Error.WriteLine(message);
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }
    }

    private static void WriteRaw(Dictionary<string, string> data)
    {
        // The temporary file sits in the target's directory, so the move is a rename on the same
        // volume.
        var targetPath = StorePath;
        var tempDir = Path.GetDirectoryName(targetPath)!;
        var tempPath = Path.Combine(
            tempDir,
            Path.GetRandomFileName()
        );
        var json = JsonSerializer.Serialize(data, _jsonOptions);
        File.WriteAllText(tempPath, json);
        try
        {
            // Readers see either the old file or the complete new one, never a half-written file.
            File.Move(tempPath, targetPath, overwrite: true);
        }
        catch
        {
            // Removes the leftover temporary file, then rethrows the original move error.
            try { File.Delete(tempPath); } catch { /* best-effort cleanup */ }
            throw;
        }
    }

    private static void EnsureDirectoryExists()
    {
        var dir = Path.GetDirectoryName(StorePath)!;
        // CreateDirectory also creates any missing parent directories.
        if (!Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }
    }
}
