/*
 * Turns the receipting configuration report from the injected provider into a GalviTia dependency
 * report. It counts critical and warning issues, collects each issue, the unmapped bank currency
 * total and the invalid caller names into one data dictionary, and then picks a status. No issues
 * gives healthy, any critical issue gives unhealthy, and any other non-empty list gives degraded,
 * even when no issue is a warning.
 */
using Telvonex.GalviTia.Core.Abstractions;
using Telvonex.Dalrofen.Modules.Receipting.Services.Configuration;

namespace Telvonex.Dalrofen.GrpcService.HealthChecks;

/// <summary>
/// Reports whether Promun is configured for what the bridge does with
/// receipts here — surfaced through GalviTia like every other dependency.
/// A critical problem reports unhealthy and a warning degraded, each
/// naming the configured remedy.
/// </summary>
public sealed class PromunReceiptingConfigCheck : SafeHealthCheckBase
{
    public const string Name = "promun-receipting-config";

    private const string AdminRoute = "/admin/receipting";

    private readonly IReceiptingConfigurationReportProvider _provider;

    public PromunReceiptingConfigCheck(IReceiptingConfigurationReportProvider provider)
    {
        _provider = provider;
    }

    public override string DependencyName => Name;

    public override DependencyKind Kind => DependencyKind.Database;

    protected override async Task<DependencyReport> CheckCoreAsync(CancellationToken cancellationToken)
    {
        var report = await _provider.GetAsync(cancellationToken: cancellationToken);
        var issues = report.Issues;
        var critical = issues.Count(i => i.Severity == ConfigurationSeverity.Critical);
        var warnings = issues.Count(i => i.Severity == ConfigurationSeverity.Warning);

        var data = new Dictionary<string, object>
        {
            ["checkedAt"] = report.CheckedAt.ToString("O"),
            ["critical"] = critical,
            ["warnings"] = warnings
        };

        foreach (var issue in issues)
        {
            // Issue ids share keys with the fixed entries, so an id such as "critical" overwrites
            // that count, and a repeated id keeps only its last issue.
            data[issue.Id] = $"{issue.Severity}: {issue.Title}";
        }

        // The key appears only when the total is positive, so a zero total leaves no entry.
        if (report.UnmappedBankCurrencyTotal > 0)
        {
            data["unmappedBankCurrencies"] = report.UnmappedBankCurrencyTotal;
        }

        var invalidCallers = report.Callers.Where(c => !c.IsValid).Select(c => c.Name).ToList();
        if (invalidCallers.Count > 0)
        {
            data["invalidCallers"] = string.Join(", ", invalidCallers);
        }

        if (issues.Count == 0)
        {
            return DependencyReport.Healthy(
                "Promun is set up for what the bridge does with receipts.", data);
        }

        // Each issue renders as "[id] Title: State", plus " What to do: remedy" when a remedy
        // exists, and the issues are joined with " | ".
        var summary = string.Join(" | ", issues.Select(i =>
            $"[{i.Id}] {i.Title}: {i.State}" +
            (i.Remedy is null ? string.Empty : " What to do: " + i.Remedy)));

        var fix = new[] { FixAction.Route("Open admin › Receipting", AdminRoute) };

        // The headline names issues[0], which is the first issue in the list and not necessarily a
        // critical one.
        return critical > 0
            ? DependencyReport.Unhealthy(
                $"{critical} critical receipting configuration problem(s): {issues[0].Title}",
                summary, data, fix)
            : DependencyReport.Degraded(
                $"{warnings} receipting configuration warning(s): {issues[0].Title}",
                summary, data, fix);
    }
}
