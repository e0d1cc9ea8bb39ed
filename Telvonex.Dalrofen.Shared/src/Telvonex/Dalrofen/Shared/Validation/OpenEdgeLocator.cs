using System.IO;
using Microsoft.Win32;

namespace Telvonex.Dalrofen.Shared.Validation;

/// <summary>
/// Finds OpenEdge's <c>_progres.exe</c>. Policy: an explicitly configured
/// install directory wins; otherwise probe the OpenEdge 10.2B registry key
/// (32-bit, then 64-bit view), then the <c>DLC</c> environment variable,
/// then well-known install paths. Null when nothing is found.
/// </summary>
internal static class OpenEdgeLocator
{
    private const string RegKey = @"SOFTWARE\PSC\PROGRESS\10.2B";

    private static readonly string[] WellKnown =
    {
        @"C:\Progress10\OpenEdge10",
        @"C:\Progress\OpenEdge",
        @"C:\Progress\OpenEdge10",
        @"C:\Progress\OpenEdge102B",
    };

    public static string? Find(string? configured)
    {
        // A configured directory wins only if it holds bin\_progres.exe. Otherwise the search
        // continues quietly.
        if (IsInstall(configured))
        {
            return configured;
        }

        // The registry is read only on Windows. Elsewhere the search starts with the DLC variable.
        if (OperatingSystem.IsWindows())
        {
            // The 32-bit view is tried before the 64-bit one.
            foreach (var view in new[] { RegistryView.Registry32, RegistryView.Registry64 })
            {
                try
                {
                    using var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view);
                    using var key = baseKey.OpenSubKey(RegKey);
                    // The DLC value must be a string naming a real install, or the next view is
                    // tried.
                    if (key?.GetValue("DLC") is string dlc && IsInstall(dlc))
                    {
                        return dlc;
                    }
                }
                catch
                {
                    // Registry not readable in this view — try the next source.
                }
            }
        }

        var env = System.Environment.GetEnvironmentVariable("DLC");
        if (IsInstall(env))
        {
            return env;
        }

        // Paths are tried in listed order. The result is null when none holds the executable.
        return WellKnown.FirstOrDefault(IsInstall);
    }

    private static bool IsInstall(string? dlc)
        => !string.IsNullOrWhiteSpace(dlc) && File.Exists(Path.Combine(dlc, "bin", "_progres.exe"));
}
