using Microsoft.Extensions.DependencyInjection;
using System.Reflection;

namespace Telvonex.Windows.Host.Updates;

/// <summary>
/// Turns the policy file into a decision about this particular machine: is the running build below
/// the floor, behind the approved version, or ahead of it? Pure version comparison — whether and
/// when to act on that is decided elsewhere.
/// </summary>
public static class UpdateManifestEvaluator
{
    public static UpdateManifest Evaluate(
        UpdateManifestFile file,
        string? currentVersion,
        ILogger? logger = null)
    {
        var result = new UpdateManifest
        {
            Channel = string.IsNullOrWhiteSpace(file.Channel) ? "stable" : file.Channel!,
            ApprovedVersion = file.ApprovedVersion,
            MinimumVersion = file.MinimumVersion,
            RollbackVersion = file.RollbackVersion,
            InstallerUrl = file.InstallerUrl,
            Sha256 = file.Sha256,
        };

        // With no approved version the manifest stays at "NoPolicy" and not actionable, whatever
        // the floor says.
        if (string.IsNullOrWhiteSpace(file.ApprovedVersion))
        {
            return result;
        }

        var current = Parse(currentVersion);
        var approved = Parse(file.ApprovedVersion);

        // An unparsable running or approved version is treated as no policy, so nothing is applied
        // on a guess.
        if (current is null || approved is null)
        {
            logger?.LogWarning(
                "Cannot compare versions (running {Current}, approved {Approved}); reporting no policy",
                currentVersion ?? "unknown",
                file.ApprovedVersion);
            return result;
        }

        // Below the floor: mandatory, and takes precedence over "behind the approved version".
        if (Parse(file.MinimumVersion) is { } minimum && current < minimum)
        {
            result.UpdateAvailable = true;
            result.UpdateRequired = true;
            result.Status = "UpdateRequired";
            return result;
        }

        if (current < approved)
        {
            result.UpdateAvailable = true;
            result.Status = "UpdateAvailable";
            return result;
        }

        // Being ahead of the approved version only triggers a rollback when a rollback version is
        // named; otherwise it counts as current.
        if (current > approved && !string.IsNullOrWhiteSpace(file.RollbackVersion))
        {
            result.RollbackRequired = true;
            result.Status = "RollbackRequired";
            return result;
        }

        result.Status = "Current";
        return result;
    }

    /// <summary>
    /// Parses a version, ignoring any pre-release or build-metadata suffix.
    /// </summary>
    public static Version? Parse(string? version)
    {
        if (string.IsNullOrWhiteSpace(version))
        {
            return null;
        }

        // "2.1.0-beta+abc" compares as 2.1.0, so pre-releases equal their release. Version also
        // treats 2.1 and 2.1.0 as different, with 2.1 the smaller.
        var core = version.Split('-', '+')[0].Trim();
        return Version.TryParse(core, out var parsed) ? parsed : null;
    }

    /// <summary>The version this process was built as.</summary>
    public static string RunningVersion()
    {
        var assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
        var informational = assembly
            .GetCustomAttribute<AssemblyInformationalVersionAttribute>()
            ?.InformationalVersion;

        if (!string.IsNullOrWhiteSpace(informational))
        {
            return informational;
        }

        // Falls back to the assembly version when no informational version is set; this can still
        // be null.
        return assembly.GetName().Version?.ToString();
    }
}
