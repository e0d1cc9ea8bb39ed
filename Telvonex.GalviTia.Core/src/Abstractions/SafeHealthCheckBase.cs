using Microsoft.Extensions.Diagnostics.HealthChecks;

namespace Telvonex.GalviTia.Core.Abstractions;

/// <summary>
/// Health check that never throws: the probe's report, or an Unhealthy report for any exception it
/// raises, becomes the result, tagged with the registration's name and kind.
/// </summary>
public abstract class SafeHealthCheckBase : IHealthCheck
{
    public abstract string DependencyName { get; }

    public abstract DependencyKind Kind { get; }

    protected abstract Task<DependencyReport> CheckCoreAsync(CancellationToken cancellationToken);

    public async Task<HealthCheckResult> CheckHealthAsync(HealthCheckContext context, CancellationToken cancellationToken = default)
    {
        DependencyReport report;
        try
        {
            report = await CheckCoreAsync(cancellationToken);
        }
        catch (Exception ex) when (!cancellationToken.IsCancellationRequested)
        {
            report = DependencyReport.Unhealthy($"{DependencyName} check failed", $"{ex.GetType().Name}: {ex.Message}");
        }

        return report.ToHealthCheckResult(DependencyName, Kind);
    }
}
