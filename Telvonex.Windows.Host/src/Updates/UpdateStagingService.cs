/*
 * Downloads the installer named by an update manifest into a staging folder under the configured
 * updates directory. The file is accepted only if its SHA-256 matches the manifest and, when
 * required, its Authenticode signature, signer chain and subject pass. Check failures delete the
 * partial download and return a StagingResult failure instead of throwing, and other
 * non-cancellation errors are caught the same way. pending.json is written only after the verified
 * MSI has been moved to its final name.
 */
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Telvonex.Windows.Host.Updates;

/// <summary>
/// Stages a signed installer for the SYSTEM-owned MSI applier task to pick up later. Downloads the
/// MSI, verifies its SHA-256 against the manifest, optionally verifies the Authenticode signer, then
/// records <c>pending.json</c> in the updates directory atomically.
/// </summary>
public sealed class UpdateStagingService : IUpdateStagingService
{
    /// <summary>The named <see cref="HttpClient"/> used for downloads.</summary>
    public const string DownloadClientName = "TelvonexUpdateDownload";

    /// <summary>
    /// Output is indented, and no naming policy is set, so pending.json keys match PendingUpdate's
    /// property names exactly.
    /// </summary>
    private static readonly JsonSerializerOptions JsonOptions = new() { WriteIndented = true };

    private readonly IHttpClientFactory _httpClientFactory;
    private readonly IOptionsMonitor<UpdateCheckSettings> _settings;
    private readonly ILogger<UpdateStagingService> _logger;

    public UpdateStagingService(
        IHttpClientFactory httpClientFactory,
        IOptionsMonitor<UpdateCheckSettings> settings,
        ILogger<UpdateStagingService> logger)
    {
        _httpClientFactory = httpClientFactory;
        _settings = settings;
        _logger = logger;
    }

    public async Task<StagingResult> StageAsync(UpdateManifest manifest, CancellationToken cancellationToken = default)
    {
        // Both guards run before any file or network work, so a rejected manifest leaves the disk
        // untouched.
        if (string.IsNullOrWhiteSpace(manifest.InstallerUrl))
        {
            return StagingResult.Fail("Manifest has no installer URL");
        }
        if (string.IsNullOrWhiteSpace(manifest.Sha256))
        {
            return StagingResult.Fail("Manifest has no SHA-256; refusing to stage an unverifiable installer");
        }

        // For a rollback, the version label is RollbackVersion, then ApprovedVersion; otherwise it
        // is ApprovedVersion, then MinimumVersion; if both chosen values are null it is "update".
        // Example: RollbackRequired true, RollbackVersion null and ApprovedVersion "2.1.0" give
        // "2.1.0".
        var version = (manifest.RollbackRequired
            ? manifest.RollbackVersion ?? manifest.ApprovedVersion
            : manifest.ApprovedVersion ?? manifest.MinimumVersion) ?? "update";

        var settings = _settings.CurrentValue;
        var updatesDirectory = settings.UpdatesDirectory;
        var stagingDirectory = Path.Combine(updatesDirectory, "staging");
        Directory.CreateDirectory(stagingDirectory);

        // The file name uses the sanitized version, while pending.json records the raw one. For
        // example, version "1.2/3" gives the prefix followed by "1.23.msi".
        var msiPath = Path.Combine(stagingDirectory, settings.InstallerFileNamePrefix + Sanitize(version) + ".msi");
        // Bytes land in a .part file first, so an interrupted or rejected download never sits at
        // the final MSI path.
        var tempPath = msiPath + ".part";

        try
        {
            // ResponseHeadersRead streams the body to disk instead of buffering it in memory. The
            // using block closes the file before hashing, so the hash covers every written byte.
            using (var response = await _httpClientFactory.CreateClient(DownloadClientName).GetAsync(manifest.InstallerUrl, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
            {
                response.EnsureSuccessStatusCode();
                await using var stream = await response.Content.ReadAsStreamAsync(cancellationToken);
                await using var file = File.Create(tempPath);
                await stream.CopyToAsync(file, cancellationToken);
            }

            // Integrity first: the manifest hash, then the publisher signature.
            var actualSha = await ComputeSha256Async(tempPath, cancellationToken);
            // Convert.ToHexString yields uppercase hex, so the ignore-case comparison lets a
            // lowercase manifest hash match. The manifest value is trimmed of surrounding
            // whitespace.
            if (!string.Equals(actualSha, manifest.Sha256.Trim(), StringComparison.OrdinalIgnoreCase))
            {
                TryDelete(tempPath);
                return StagingResult.Fail($"SHA-256 mismatch (expected {manifest.Sha256.Trim()}, got {actualSha})");
            }

            var signatureFailure = VerifySigner(tempPath);
            if (signatureFailure is not null)
            {
                TryDelete(tempPath);
                return StagingResult.Fail(signatureFailure);
            }

            // File.Move without overwrite throws if the target exists, so an earlier MSI with the
            // same name is removed first.
            if (File.Exists(msiPath))
            {
                File.Delete(msiPath);
            }
            File.Move(tempPath, msiPath);

            var pending = new PendingUpdate
            {
                Version = version,
                Channel = manifest.Channel,
                Status = manifest.Status,
                MsiPath = msiPath,
                Sha256 = manifest.Sha256.Trim(),
                StagedAtUtc = DateTimeOffset.UtcNow,
            };

            var pendingPath = Path.Combine(updatesDirectory, "pending.json");
            var pendingTempPath = pendingPath + ".tmp";
            // The text is written to a .tmp file and then moved over pending.json, so the final
            // path never holds a half-written file.
            await File.WriteAllTextAsync(pendingTempPath, JsonSerializer.Serialize(pending, JsonOptions), cancellationToken);
            File.Move(pendingTempPath, pendingPath, overwrite: true);

            _logger.LogInformation(
                "Staged update {Version} ({Status}) at {Path} for the SYSTEM applier",
                version, manifest.Status, msiPath);
            return StagingResult.Ok();
        }
        catch (Exception exception) when (exception is not OperationCanceledException)
        {
            // Reached for every exception except cancellation, which propagates to the caller. The
            // .part file is removed and the exception message becomes the failure reason.
            TryDelete(tempPath);
            _logger.LogWarning(exception, "Failed to stage update {Version}", version);
            return StagingResult.Fail("Staging failed: " + exception.Message);
        }
    }

    /// <summary>Returns a failure reason, or null when the signer policy is satisfied.</summary>
    private string? VerifySigner(string path)
    {
        var settings = _settings.CurrentValue;
        // Either opt-out returns null, which StageAsync treats as a pass.
        if (!settings.RequireSignature)
        {
            _logger.LogWarning("Authenticode signer check disabled by config (RequireSignature=false)");
            return null;
        }

        if (!OperatingSystem.IsWindows())
        {
            _logger.LogWarning("Authenticode signer check skipped on non-Windows host");
            return null;
        }

        try
        {
            // The certificate read below is not proof that the file is unchanged since signing:
            // WinVerifyTrust checks the signature over the file's content first.
            var trust = WinTrust.Verify(path);
            // A missing signature gets its own message; any other nonzero HRESULT is shown as
            // eight hex digits.
            if (trust == WinTrust.NoSignature)
                return "Installer is not Authenticode-signed";
            if (trust != 0)
                return $"Installer's Authenticode signature does not verify (0x{trust:X8})";

            // Once the signature verifies, the signer certificate is built into a chain that must
            // satisfy the added application policy. On failure, every chain status flag is listed.
            using var certificate = X509Certificate.CreateFromSignedFile(path);
            using var signer = new X509Certificate2(certificate);
            using var chain = new X509Chain();
            chain.ChainPolicy.ApplicationPolicy.Add(new Oid("1.3.6.1.5.5.7.3.3"));
            if (!chain.Build(signer))
            {
                var chainStatus = string.Join(", ", chain.ChainStatus.Select(s => s.Status));
                return $"Installer signer '{signer.Subject}' does not chain to a trusted code-signing root ({chainStatus})";
            }

            // A case-insensitive substring match against the signer's subject name, not an exact
            // comparison.
            return signer.Subject.Contains(settings.ExpectedSigner, StringComparison.OrdinalIgnoreCase)
                ? null
                : $"Installer signer '{signer.Subject}' is not '{settings.ExpectedSigner}'";
        }
        catch (CryptographicException)
        {
            // A CryptographicException, such as from reading a certificate out of a file that has
            // none, is reported as an unsigned installer.
            return "Installer is not Authenticode-signed";
        }
    }

    /// <summary>Windows' WinVerifyTrust under the Authenticode policy (no UI, no revocation check).</summary>
    private static class WinTrust
    {
        public const int NoSignature = unchecked((int)0x800B0100); // TRUST_E_NOSIGNATURE

        private static readonly Guid GenericVerifyV2 = new("00AAC56B-CD44-11d0-8CC2-00C04FC295EE");

        /// <summary>
        /// Field order and types mirror the native structure that WinVerifyTrust reads, so they
        /// must not be reordered.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct FileInfo
        {
            public int cbStruct;
            public string pcwszFilePath;
            public IntPtr hFile;
            public IntPtr pgKnownSubject;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct Data
        {
            public int cbStruct;
            public IntPtr pPolicyCallbackData;
            public IntPtr pSIPClientData;
            public int dwUIChoice;
            public int fdwRevocationChecks;
            public int dwUnionChoice;
            public IntPtr pFile;
            public int dwStateAction;
            public IntPtr hWVTStateData;
            public IntPtr pwszURLReference;
            public int dwProvFlags;
            public int dwUIContext;
            public IntPtr pSignatureSettings;
        }

        [DllImport("wintrust.dll", CharSet = CharSet.Unicode)]
        private static extern int WinVerifyTrust(IntPtr hwnd, ref Guid action, ref Data data);

        /// <summary>0 when the file's signature verifies; otherwise the failure's HRESULT.</summary>
        public static int Verify(string path)
        {
            // FileInfo is copied to unmanaged memory because Data.pFile holds a pointer. Each
            // cbStruct tells the native side the size of its structure.
            var file = new FileInfo { cbStruct = Marshal.SizeOf<FileInfo>(), pcwszFilePath = path };
            var filePointer = Marshal.AllocHGlobal(file.cbStruct);
            try
            {
                Marshal.StructureToPtr(file, filePointer, false);
                // WTD_UI_NONE (2), WTD_REVOKE_NONE (0), WTD_CHOICE_FILE (1), WTD_STATEACTION_IGNORE (0).
                var data = new Data { cbStruct = Marshal.SizeOf<Data>(), dwUIChoice = 2, dwUnionChoice = 1, pFile = filePointer };
                // Copied into a local because a static readonly field cannot be passed by ref.
                var action = GenericVerifyV2;
                return WinVerifyTrust(IntPtr.Zero, ref action, ref data);
            }
            finally
            {
                // DestroyStructure frees the unmanaged copy of the path string made by
                // StructureToPtr before the block itself is freed.
                Marshal.DestroyStructure<FileInfo>(filePointer);
                Marshal.FreeHGlobal(filePointer);
            }
        }
    }

    private static async Task<string> ComputeSha256Async(string path, CancellationToken cancellationToken)
    {
        await using var stream = File.OpenRead(path);
        using var sha = SHA256.Create();
        var hash = await sha.ComputeHashAsync(stream, cancellationToken);
        return Convert.ToHexString(hash);
    }

    private static string Sanitize(string version)
    {
        // Keeps letters, digits, '-', '.' and '_' and drops everything else; for example, "1.2/3"
        // becomes "1.23".
        return new string(version.Where(c => char.IsLetterOrDigit(c) || c is '-' or '.' or '_').ToArray());
    }

    private static void TryDelete(string path)
    {
        try
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
        catch
        {
            // best-effort temp cleanup
        }
    }

}

/// <summary>The file the SYSTEM applier task reads: what to install and its expected hash.</summary>
public sealed class PendingUpdate
{
    public string Version { get; set; } = string.Empty;
    public string Channel { get; set; } = "stable";
    public string Status { get; set; } = string.Empty;
    public string MsiPath { get; set; } = string.Empty;
    public string Sha256 { get; set; } = string.Empty;
    public DateTimeOffset StagedAtUtc { get; set; }
}
