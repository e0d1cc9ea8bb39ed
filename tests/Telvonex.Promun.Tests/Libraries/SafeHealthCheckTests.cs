/*
 * Checks how SafeHealthCheckBase turns a probe's outcome into a HealthCheckResult. A thrown
 * exception becomes an Unhealthy result, with its message, dependency name and kind stored in the
 * result data. A degraded report keeps its description and its fix actions.
 */
using Microsoft.Extensions.Diagnostics.HealthChecks;
using Telvonex.GalviTia.Core.Abstractions;
using Xunit;

namespace Telvonex.Promun.Tests.Libraries;

// /health/schema reports each registered check; a SafeHealthCheckBase check must never throw.
public class SafeHealthCheckTests
{
    /// <summary>
    /// Task.FromResult(run()) calls the delegate before any task exists, so a throwing delegate
    /// makes CheckCoreAsync itself throw instead of returning a faulted task.
    /// </summary>
    private sealed class Probe(Func<DependencyReport> run) : SafeHealthCheckBase
    {
        public override string DependencyName => "probe";
        public override DependencyKind Kind => DependencyKind.Database;
        protected override Task<DependencyReport> CheckCoreAsync(CancellationToken cancellationToken) => Task.FromResult(run());
    }

    [Fact]
    public async Task Exception_in_probe_becomes_unhealthy_result()
    {
        var result = await new Probe(() => throw new InvalidOperationException("db down")).CheckHealthAsync(new HealthCheckContext());

        Assert.Equal(HealthStatus.Unhealthy, result.Status);
        Assert.Contains("db down", (string)result.Data[DependencyReport.FailureReasonDataKey]!);
        Assert.Equal("probe", result.Data[DependencyReport.DependencyNameDataKey]);
        // The kind is stored as the enum member's name in text form.
        Assert.Equal("Database", result.Data[DependencyReport.KindDataKey]);
    }

    [Fact]
    public async Task Degraded_report_carries_its_fix_route()
    {
        var report = DependencyReport.Degraded("untrusted", "not in root store", null, [FixAction.Route("Open", "/admin/certificates")]);

        var result = await new Probe(() => report).CheckHealthAsync(new HealthCheckContext());

        Assert.Equal(HealthStatus.Degraded, result.Status);
        Assert.Equal("untrusted", result.Description);
        // The fix actions are stored as a FixAction array. FixAction.Route fills in the kind
        // "route", and record equality compares all three values.
        var fix = Assert.Single((FixAction[])result.Data[DependencyReport.FixActionsDataKey]!);
        Assert.Equal(new FixAction("Open", "route", "/admin/certificates"), fix);
    }
}
