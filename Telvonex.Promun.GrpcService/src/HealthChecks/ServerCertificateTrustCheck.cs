using Telvonex.GalviTia.Core.Abstractions;
using Telvonex.Dalrofen.GrpcService.Certificates;

namespace Telvonex.Dalrofen.GrpcService.HealthChecks;

/// <summary>
/// Reports whether this machine trusts the bridge's own gRPC server
/// certificate — surfaced through GalviTia with a remedy.
///
/// The certificate must be trusted under LocalMachine\Root here; otherwise
/// gRPC clients fail with a TLS error. An absent certificate reports
/// healthy because the HTTPS binding reports its own failure, so this
/// check only reports the actionable case — a current certificate that
/// is not trusted.
/// </summary>
public sealed class ServerCertificateTrustCheck : SafeHealthCheckBase
{
    public const string Name = "server-certificate-trust";

    private const string AdminRoute = "/admin/certificates";

    private readonly Func<CertificateInfo?> _current;

    /// <summary>
    /// Uses the live certificate lookup; the other constructor accepts any provider, so the check
    /// can run against a supplied certificate.
    /// </summary>
    public ServerCertificateTrustCheck()
        : this(CertificateManager.GetCurrent)
    {
    }

    public ServerCertificateTrustCheck(Func<CertificateInfo?> current)
    {
        _current = current;
    }

    public override string DependencyName => Name;

    public override DependencyKind Kind => DependencyKind.Database;

    protected override Task<DependencyReport> CheckCoreAsync(CancellationToken cancellationToken)
    {
        // The lookup runs synchronously on every check, and its result is never cached.
        var certificate = _current();
        // A missing certificate reports healthy on purpose, so this tile never duplicates the
        // HTTPS binding's own failure.
        if (certificate is null)
        {
            return Task.FromResult(DependencyReport.Healthy(
                "No server certificate found; HTTPS binding reports its own failure."));
        }

        // The data is built only once a certificate exists, so both healthy and degraded outcomes
        // carry its thumbprint and expiry.
        var data = new Dictionary<string, object>
        {
            ["thumbprint"] = certificate.Thumbprint,
            ["expires"] = certificate.Expiry.ToString("O"),
            ["path"] = certificate.Path,
            ["trustedRoot"] = certificate.TrustedRootInstalled
        };

        if (certificate.TrustedRootInstalled)
        {
            return Task.FromResult(DependencyReport.Healthy(
                "The server certificate is trusted on this machine.", data));
        }

        // Untrusted reports degraded rather than unhealthy; the detail text gives the bootstrap
        // command as the remedy.
        return Task.FromResult(DependencyReport.Degraded(
            "The server certificate is not trusted on this machine — gRPC clients here will fail TLS",
            $"Certificate {certificate.Thumbprint} ({certificate.Path}) is not in LocalMachine\\Root, so Telvonex Sync and Mtume cannot " +
            "validate it (they report a certificate/TLS error, or their readiness never opens). From an Administrator prompt run " +
            "\"Telvonex.Promun.GrpcService.exe --bootstrap-cert\" in the install folder: it trusts the current certificate and removes " +
            "stale ones. Repairing or upgrading the installation does the same.",
            data,
            new[] { FixAction.Route("Open admin › Certificates", AdminRoute) }));
    }
}
