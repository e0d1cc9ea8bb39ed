using System.Runtime.Versioning;
using System.Security.AccessControl;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.GrpcService.Certificates;

/// <summary>
/// Snapshot of a cert's state. Warning is set only when some step was skipped or failed.
/// </summary>
[SupportedOSPlatform("windows")]
public sealed record CertificateInfo(
    string Thumbprint,
    DateTimeOffset Expiry,
    bool IsNew,
    string Path,
    bool AclApplied,
    bool TrustedRootInstalled,
    string? Warning = null);

/// <summary>
/// Owns the gRPC service's TLS server certificate: generate, load, rotate, install into Windows trust store.
/// </summary>
[SupportedOSPlatform("windows")]
public static class CertificateManager
{
    private const string SubjectDN = "CN=Northwind Promun gRPC Service";
    private const int RenewWithinDays = 30;
    private const int ValidityYears = 5;
    public const string PfxPassword = "<pfx-password>";

    public static string GetCertificatePath() =>
        Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            "Northwind Labs", "Promun", "server.pfx");

    /// <summary>
    /// Per-user fallback location used when the service is running without elevation
    /// and therefore can't write to <see cref="GetCertificatePath"/> (ProgramData).
    /// Under <c>LocalAppData</c> no ACL hardening and no <c>LocalMachine\Root</c> trust install is attempted —
    /// the operator only gets a cert usable by services running under their account.
    /// </summary>
    public static string GetUserCertificatePath() =>
        Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "Northwind Labs", "Promun", "server.pfx");

    /// <summary>
    /// Path the running process should be using. Prefers ProgramData (shared, hardened); falls back to the
    /// per-user profile path when ProgramData is missing. Returns null when neither exists.
    /// </summary>
    public static string? GetEffectiveCertificatePath()
    {
        // Checks the ProgramData path first, so a per-user file is only used when the shared one
        // is absent.
        var productionPath = GetCertificatePath();
        if (File.Exists(productionPath)) return productionPath;
        var userPath = GetUserCertificatePath();
        if (File.Exists(userPath)) return userPath;
        return null;
    }

    /// <summary>
    /// Both cert paths this manager considers, in priority order.
    /// </summary>
    public static IReadOnlyList<string> GetCandidatePaths() => [GetCertificatePath(), GetUserCertificatePath()];

    public static bool IsElevated()
    {
        try
        {
            // Any failure to read the current identity is treated as not elevated.
            using var identity = System.Security.Principal.WindowsIdentity.GetCurrent();
            var principal = new System.Security.Principal.WindowsPrincipal(identity);
            return principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Load an existing SERVER AUTH certificate or generate a fresh one. Idempotent unless <paramref name="force"/> is true.
    /// Picks the cert path automatically: ProgramData when the process can write there, otherwise the per-user
    /// LocalAppData fallback. The trust-store install into LocalMachine\Root and the PFX ACL hardening are skipped
    /// whenever the process is not elevated.
    /// </summary>
    public static CertificateInfo EnsureCertificate(bool force = false, ILogger? logger = null)
    {
        var elevated = IsElevated();
        // Elevation short-circuits the write probe, so the probe file is only created and deleted
        // when the process is not an administrator.
        var productionPathWritable = elevated || CanWriteProductionCertificatePath(logger);
        // The same path is used both to look for an existing cert and to write a new one, so a
        // non-writable ProgramData means an existing cert there is never reused by this method.
        var pfxPath = productionPathWritable ? GetCertificatePath() : GetUserCertificatePath();

        if (!force)
        {
            // The cert is disposed at the end of this block, so only copied values such as
            // thumbprint and expiry leave it.
            using var existing = FindExistingCertificate(pfxPath);
            if (existing is not null)
            {
                logger?.LogInformation(
                    "EnsureCertificate: existing cert retained at {PfxPath} (thumbprint={Thumbprint}, expires={Expiry:u})",
                    pfxPath,
                    existing.Thumbprint,
                    existing.NotAfter);
                // For a retained cert, the ACL and trust flags reflect the current elevation, not
                // a check of the file or the store.
                return new CertificateInfo(
                    existing.Thumbprint,
                    existing.NotAfter,
                    IsNew: false,
                    Path: pfxPath,
                    AclApplied: elevated,
                    TrustedRootInstalled: elevated,
                    Warning: null);
            }
        }

        // force skips the lookup and always writes a new cert, even when a valid one exists.
        return CreateCertificate(pfxPath, elevated, productionPathWritable, logger);
    }

    /// <summary>
    /// Load the cert (primary path first, then per-user fallback) without regenerating. Returns null when
    /// neither path can be loaded. <paramref name="loadError"/> surfaces the collected exception summaries
    /// so callers can show the operator WHY a cert won't load — defaults to null on success.
    /// </summary>
    public static CertificateInfo? GetCurrent(out string? loadError)
    {
        loadError = null;
        var errors = new List<string>();
        // Candidate order decides precedence: when both files exist, the ProgramData file wins.
        foreach (var pfxPath in GetCandidatePaths())
        {
            if (!File.Exists(pfxPath)) continue;
            try
            {
                using var cert = X509CertificateLoader.LoadPkcs12FromFile(
                    pfxPath,
                    PfxPassword,
                    X509KeyStorageFlags.DefaultKeySet);
                // This flag is derived only from which candidate path loaded, compared
                // case-insensitively. It does not read the file's ACL.
                var isMachinePath = string.Equals(pfxPath, GetCertificatePath(), StringComparison.OrdinalIgnoreCase);
                return new CertificateInfo(
                    cert.Thumbprint,
                    cert.NotAfter,
                    IsNew: false,
                    Path: pfxPath,
                    AclApplied: isMachinePath,
                    TrustedRootInstalled: IsTrustedRootInstalled(cert),
                    Warning: null);
            }
            catch (Exception ex)
            {
                errors.Add($"{pfxPath}: {ex.GetType().Name}: {ex.Message}");
            }
        }

        // loadError stays null when no candidate file exists at all. It is set only when a file
        // was present but failed to load, and it joins every failure with " | ".
        if (errors.Count > 0) loadError = string.Join(" | ", errors);
        return null;
    }

    /// <summary>
    /// Convenience overload kept for callers that don't care about the diagnostic.
    /// </summary>
    public static CertificateInfo? GetCurrent()
    {
        return GetCurrent(out _);
    }

    /// <summary>
    /// Export the public portion of the current cert as DER-encoded bytes suitable for streaming to a client.
    /// </summary>
    public static byte[] ExportPublicCertificate()
    {
        Exception? lastError = null;
        foreach (var pfxPath in GetCandidatePaths())
        {
            if (!File.Exists(pfxPath)) continue;
            try
            {
                using var cert = X509CertificateLoader.LoadPkcs12FromFile(
                    pfxPath,
                    PfxPassword,
                    X509KeyStorageFlags.DefaultKeySet);
                // Cert content type drops the private key, so only the public DER bytes are
                // returned.
                return cert.Export(X509ContentType.Cert);
            }
            catch (Exception ex)
            {
                lastError = ex;
            }
        }

        // Only the last load failure is rethrown. The FileNotFoundException is raised only when
        // neither file exists.
        if (lastError is not null) throw lastError;
        throw new FileNotFoundException("No certificate has been generated yet.", GetCertificatePath());
    }

    /// <summary>
    /// Look for a cert at the expected path that's not within 30 days of expiry and has a valid private key.
    /// </summary>
    private static X509Certificate2? FindExistingCertificate(string pfxPath)
    {
        if (!File.Exists(pfxPath)) return null;
        try
        {
            var cert = X509CertificateLoader.LoadPkcs12FromFile(
                pfxPath,
                PfxPassword,
                X509KeyStorageFlags.DefaultKeySet);
            // Renewal rule: a cert expiring within RenewWithinDays is treated as absent. With 30
            // days, one that expires 20 days from now triggers regeneration, and one that expires
            // 40 days from now is kept.
            if (cert.NotAfter <= DateTimeOffset.UtcNow.AddDays(RenewWithinDays))
            {
                cert.Dispose();
                return null;
            }
            // A PFX without a private key cannot serve TLS, so it is treated like a missing file
            // and gets regenerated.
            if (!cert.HasPrivateKey)
            {
                cert.Dispose();
                return null;
            }
            return cert;
        }
        catch (System.Security.Cryptography.CryptographicException)
        {
            // Only cryptographic failures fall back to regeneration. Other exceptions, such as an
            // access-denied IO error, propagate to the caller.
            return null;
        }
    }

    /// <summary>
    /// Generate a new RSA-2048 self-signed cert covering Windows hostnames and localhost dev scenarios.
    /// </summary>
    private static CertificateInfo CreateCertificate(string pfxPath, bool elevated, bool productionPath, ILogger? logger = null)
    {
        using var rsa = System.Security.Cryptography.RSA.Create(2048);
        var request = new CertificateRequest(
            SubjectDN,
            rsa,
            System.Security.Cryptography.HashAlgorithmName.SHA256,
            System.Security.Cryptography.RSASignaturePadding.Pkcs1);

        request.CertificateExtensions.Add(new X509BasicConstraintsExtension(
            certificateAuthority: false,
            hasPathLengthConstraint: false,
            pathLengthConstraint: 0,
            critical: false));
        request.CertificateExtensions.Add(new X509KeyUsageExtension(
            X509KeyUsageFlags.KeyEncipherment | X509KeyUsageFlags.DigitalSignature,
            critical: false));
        request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(
            new System.Security.Cryptography.OidCollection
            {
                // OID 1.3.6.1.5.5.7.3.1 = id-kp-serverAuth
                new("1.3.6.1.5.5.7.3.1")
            },
            critical: false));

        var sanBuilder = new SubjectAlternativeNameBuilder();
        // The set is seeded with localhost and compares case-insensitively, so the machine name
        // and a DNS host name that differ only in case are added to the SAN once.
        var addedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "localhost" };
        sanBuilder.AddDnsName("localhost");
        TryAddDnsName(sanBuilder, addedNames, Environment.MachineName);
        try
        {
            // DNS lookup can fail offline or on unresolvable names. The SAN then still holds
            // localhost and the machine name.
            var hostEntry = System.Net.Dns.GetHostEntry(Environment.MachineName);
            TryAddDnsName(sanBuilder, addedNames, hostEntry.HostName);
        }
        catch
        {
            // best-effort
        }
        request.CertificateExtensions.Add(sanBuilder.Build(critical: false));

        var notBefore = DateTimeOffset.UtcNow;
        // Validity starts at the creation instant and runs ValidityYears. With 5 years, a cert
        // created now expires five calendar years later, and renewal becomes due 30 days before
        // that.
        var notAfter = notBefore.AddYears(ValidityYears);

        using var cert = request.CreateSelfSigned(notBefore, notAfter);

        // The PFX export includes the private key, protected with the same password used by every
        // loader in this class.
        var pfxBytes = cert.Export(X509ContentType.Pfx, PfxPassword);

        var dir = Path.GetDirectoryName(pfxPath)!;
        if (!Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }
        // Any existing file at the path is overwritten, so the previous cert stops being loadable
        // from here once this returns.
        File.WriteAllBytes(pfxPath, pfxBytes);
        logger?.LogInformation(
            "CertificateManager: wrote new PFX to {PfxPath} (thumbprint={Thumbprint}, expires={Expiry:u})",
            pfxPath, cert.Thumbprint, notAfter);

        var aclApplied = false;
        var trusted = false;
        string? warning = null;

        // ACL hardening and trust install are attempted independently. A failure in one still lets
        // the other run, and their warnings are joined with a space.
        if (elevated)
        {
            try
            {
                SetPfxFilePermissions(pfxPath);
                aclApplied = true;
                logger?.LogInformation("CertificateManager: applied PFX ACL hardening at {PfxPath}", pfxPath);
            }
            catch (Exception ex)
            {
                warning = $"PFX written but ACL hardening failed: {ex.Message}";
                logger?.LogWarning(ex, "CertificateManager: ACL hardening failed at {PfxPath}", pfxPath);
            }

            try
            {
                InstallToTrustedRoot(cert);
                trusted = true;
                logger?.LogInformation(
                    "CertificateManager: installed public cert into LocalMachine\\Root (thumbprint={Thumbprint})",
                    cert.Thumbprint);
            }
            catch (Exception ex)
            {
                warning = (warning is null ? "" : warning + " ") + $"Public cert NOT installed to LocalMachine\\Root: {ex.Message}";
                logger?.LogWarning(ex, "CertificateManager: LocalMachine\\Root install failed (thumbprint={Thumbprint})", cert.Thumbprint);
            }
        }
        else if (productionPath)
        {
            warning = "Certificate written to ProgramData. The service process is not running as Administrator, so LocalMachine\\Root trust install and PFX ACL hardening were skipped. Download/import the public .cer on client machines, then restart the service so Kestrel picks up the new PFX.";
            logger?.LogWarning(
                "CertificateManager: non-elevated production-path rotation — PFX at {PfxPath}, ACL + LocalMachine\\Root install skipped",
                pfxPath);
        }
        else
        {
            warning = "Running without Administrator — cert written to your user profile (LocalAppData) instead of ProgramData. The machine-wide Trusted Root install was skipped; cross-machine gRPC clients will see a chain validation failure until they import the .cer manually. Restart the service so Kestrel picks up the new PFX.";
            logger?.LogWarning(
                "CertificateManager: non-elevated rotation — PFX at {PfxPath}, ACL + LocalMachine\\Root install skipped",
                pfxPath);
        }

        return new CertificateInfo(
            cert.Thumbprint,
            notAfter,
            IsNew: true,
            Path: pfxPath,
            AclApplied: aclApplied,
            TrustedRootInstalled: trusted,
            Warning: warning);
    }

    private static void TryAddDnsName(
        SubjectAlternativeNameBuilder builder,
        HashSet<string> added,
        string? name)
    {
        // Null or blank names are skipped because the SAN builder rejects them.
        if (string.IsNullOrWhiteSpace(name)) return;
        // HashSet.Add returns false for a duplicate, which keeps the SAN free of repeated entries.
        if (added.Add(name)) builder.AddDnsName(name);
    }

    /// <summary>
    /// Probes whether this process can actually create a file at <see cref="GetCertificatePath"/> *and* delete it again.
    /// Used by the non-Administrator path: a plain "create directory" check would return a false positive
    /// when the service identity lacks write permission on ProgramData.
    /// </summary>
    private static bool CanWriteProductionCertificatePath(ILogger? logger = null)
    {
        var dir = Path.GetDirectoryName(GetCertificatePath());
        // Without a directory component there is nothing to probe, so the path is reported
        // unwritable.
        if (string.IsNullOrWhiteSpace(dir))
        {
            return false;
        }

        try
        {
            Directory.CreateDirectory(dir);
            // A random file name keeps concurrent probes from colliding and leaves no fixed file
            // behind. The delete must also succeed for the path to count as writable.
            var probe = Path.Combine(dir, $".cert-write-test-{Guid.NewGuid():N}.tmp");
            File.WriteAllText(probe, string.Empty);
            File.Delete(probe);
            return true;
        }
        catch (Exception ex)
        {
            // Log so an operator can see the precise reason instead of just observing the user-profile fallback path.
            logger?.LogDebug(ex, "CertificateManager: ProgramData cert path is not writable by this process");
            return false;
        }
    }

    private static bool IsTrustedRootInstalled(X509Certificate2 cert)
    {
        try
        {
            // Any failure opening or searching the store is reported as not installed.
            using var store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadOnly);
            // The match is by thumbprint only, and validOnly is false, so an untrusted or expired
            // copy still counts as installed.
            var matches = store.Certificates.Find(
                X509FindType.FindByThumbprint,
                cert.Thumbprint,
                validOnly: false);
            return matches.Count > 0;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Disable inheritance and grant Admins / SYSTEM as the only principals with Full control on the PFX.
    /// </summary>
    private static void SetPfxFilePermissions(string pfxPath)
    {
        var fileInfo = new FileInfo(pfxPath);
        var access = fileInfo.GetAccessControl();

        // Protection is turned on and inherited rules are dropped without being copied, so only
        // the rules added below remain on the file.
        access.SetAccessRuleProtection(isProtected: true, preserveInheritance: false);

        var localSystemSid = new System.Security.Principal.SecurityIdentifier(
            System.Security.Principal.WellKnownSidType.LocalSystemSid,
            null);
        access.AddAccessRule(new FileSystemAccessRule(
            localSystemSid,
            FileSystemRights.FullControl,
            AccessControlType.Allow));

        var adminsSid = new System.Security.Principal.SecurityIdentifier(
            System.Security.Principal.WellKnownSidType.BuiltinAdministratorsSid,
            null);
        access.AddAccessRule(new FileSystemAccessRule(
            adminsSid,
            FileSystemRights.FullControl,
            AccessControlType.Allow));

        // Read access for the service's virtual account so the service can load the PFX.
        try
        {
            // The catch below covers the case where this service account does not exist on the
            // machine. The file is then left with only the SYSTEM and Administrators rules.
            var localServiceAccount = new System.Security.Principal.NTAccount("NT SERVICE", "TelvonexPromunGrpcService");
            access.AddAccessRule(new FileSystemAccessRule(
                localServiceAccount,
                FileSystemRights.Read,
                AccessControlType.Allow));
        }
        catch (System.Security.Principal.IdentityNotMappedException)
        {
            // Service not installed yet.
        }

        // Nothing is applied to the file until this call, so an exception before it leaves the
        // original permissions in place.
        fileInfo.SetAccessControl(access);
    }

    /// <summary>
    /// Copy the public portion of <paramref name="cert"/> into LocalMachine\Root.
    /// </summary>
    private static void InstallToTrustedRoot(X509Certificate2 cert)
    {
        // Round-tripping through the public DER bytes ensures the private key is never placed in
        // the machine root store.
        var publicBytes = cert.Export(X509ContentType.Cert);
        using var publicOnly = X509CertificateLoader.LoadCertificate(publicBytes);

        using var store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
        // This needs write access to the machine store, so it is only called when the process is
        // elevated.
        store.Open(OpenFlags.ReadWrite);
        store.Add(publicOnly);
        store.Close();
    }
}
