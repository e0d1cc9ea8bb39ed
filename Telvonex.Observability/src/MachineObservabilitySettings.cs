using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace Telvonex.Observability;

/// <summary>
/// Reads the per-machine observability settings file: one file under the machine's
/// ProgramData, reachable from every run-mode of a product, so the Windows service, a console
/// session and an elevated shell all report as the same client.
/// </summary>
/// <remarks>
/// The product's own <c>TelvonexObservability</c> binding (environment variables and
/// <c>appsettings.json</c>) takes precedence over this file.
/// </remarks>
public static class MachineObservabilitySettings
{
    /// <summary>
    /// The envelope is this prefix, base64 text, then a closing "&gt;". Both ends must match
    /// ordinally, or the value is used as plain text.
    /// </summary>
    public const string DpapiPrefix = "<dpapi:";

    /// <summary>
    /// The shared default: <c>observability.json</c> in the vendor's <c>Observability</c> folder
    /// under the common application data folder.
    /// </summary>
    public static string DefaultPath => Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
        "Example Vendor", "Observability", "observability.json");

    /// <summary>
    /// Copies the machine's settings file into <paramref name="options"/>, decrypting the access
    /// secret when it carries the <see cref="DpapiPrefix"/> envelope, and records in
    /// <see cref="TelvonexObservabilityOptions.MachineSettings"/> what happened. Returns whether the
    /// file was read and applied.
    /// </summary>
    public static bool ApplyTo(TelvonexObservabilityOptions options, string? path = null)
    {
        path ??= DefaultPath;

        string json;
        try
        {
            // FileNotFoundException and DirectoryNotFoundException derive from IOException, so
            // their catch has to come before the general IOException one.
            json = File.ReadAllText(path);
        }
        catch (Exception ex) when (ex is FileNotFoundException or DirectoryNotFoundException)
        {
            options.MachineSettings = $"no machine settings file at {path}";
            return false;
        }
        catch (UnauthorizedAccessException)
        {
            options.MachineSettings = $"machine settings file {path} is not readable by this account (run as a service, SYSTEM or an administrator)";
            return false;
        }
        catch (IOException ex)
        {
            options.MachineSettings = $"machine settings file {path} could not be read: {ex.Message}";
            return false;
        }

        try
        {
            using var document = JsonDocument.Parse(json);
            var root = document.RootElement;
            if (root.ValueKind != JsonValueKind.Object)
            {
                options.MachineSettings = $"machine settings file {path} is not a JSON object";
                return false;
            }

            // Fields are applied one by one, so a failure at the secret leaves the earlier fields
            // already set even though the method returns false.
            Set(root, nameof(TelvonexObservabilityOptions.ClientId), value => options.ClientId = value);
            Set(root, nameof(TelvonexObservabilityOptions.SiteId), value => options.SiteId = value);
            Set(root, nameof(TelvonexObservabilityOptions.Environment), value => options.Environment = value);
            Set(root, nameof(TelvonexObservabilityOptions.Endpoint), value => options.Endpoint = value);
            Set(root, nameof(TelvonexObservabilityOptions.AccessClientId), value => options.AccessClientId = value);
            // The secret is set last, so a decryption failure cannot stop the plain fields above
            // from being applied.
            Set(root, nameof(TelvonexObservabilityOptions.AccessClientSecret),
                value => options.AccessClientSecret = Unprotect(value));

            options.MachineSettings = $"machine settings loaded from {path}";
            return true;
        }
        catch (JsonException)
        {
            options.MachineSettings = $"machine settings file {path} is not valid JSON";
            return false;
        }
        catch (Exception ex) when (ex is CryptographicException or FormatException)
        {
            options.MachineSettings = $"the access secret in {path} could not be decrypted on this machine";
            return false;
        }
    }

    /// <summary>
    /// Decrypts a DPAPI machine-scope value wrapped for the settings file as
    /// <c>&lt;dpapi:base64&gt;</c>, or returns the value unchanged when it carries no envelope.
    /// </summary>
    public static string Unprotect(string value)
    {
        if (!value.StartsWith(DpapiPrefix, StringComparison.Ordinal) || !value.EndsWith(">", StringComparison.Ordinal))
        {
            return value;
        }

        // This CryptographicException is caught in ApplyTo and reported as a secret that could not
        // be decrypted.
        if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            throw new CryptographicException("DPAPI-protected values can only be read on Windows.");
        }

        // This strips "<dpapi:" from the front and the closing ">" from the end. Invalid base64
        // throws FormatException, which ApplyTo also catches.
        var encoded = value[DpapiPrefix.Length..^1];
#pragma warning disable CA1416
        // LocalMachine scope lets any account on this machine decrypt the value. A value protected
        // on another machine fails with CryptographicException.
        var bytes = ProtectedData.Unprotect(Convert.FromBase64String(encoded), optionalEntropy: null,
            DataProtectionScope.LocalMachine);
#pragma warning restore CA1416
        return Encoding.UTF8.GetString(bytes);
    }

    /// <summary>
    /// Reads one string property case-insensitively, takes a non-blank trimmed value and hands it
    /// to <paramref name="assign"/>. A blank value is treated as absent rather than overwriting a
    /// present one.
    /// </summary>
    private static void Set(JsonElement root, string name, Action<string> assign)
    {
        // The first property whose name matches case-insensitively decides. If that property is
        // not a string, the search stops and later duplicates are ignored.
        foreach (var property in root.EnumerateObject())
        {
            if (!property.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
            {
                continue;
            }

            if (property.Value.ValueKind != JsonValueKind.String)
            {
                return;
            }

            var value = property.Value.GetString();
            if (!string.IsNullOrWhiteSpace(value))
            {
                assign(value.Trim());
            }

            return;
        }
    }
}
