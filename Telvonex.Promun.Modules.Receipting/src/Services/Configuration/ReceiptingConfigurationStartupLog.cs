using Telvonex.Dalrofen.Modules.Receipting.Services.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.Receipting.Services.Configuration;

/// <summary>
/// Checks the receipting configuration against Dalrofen once, a few seconds after the host
/// starts, and writes what it found to the application log.
///
/// A separate line for each finding, at Critical / Warning / Information, following the
/// severity of the finding.
/// </summary>
internal sealed class ReceiptingConfigurationStartupLog : BackgroundService
{
    /// <summary>Long enough that a database coming up with the service does not read as an outage.</summary>
    internal static readonly TimeSpan StartupDelay = TimeSpan.FromSeconds(10);

    private IReceiptingConfigurationReportProvider provider;
    private ILogger<ReceiptingConfigurationStartupLog> logger;

    public ReceiptingConfigurationStartupLog(IReceiptingConfigurationReportProvider provider, ILogger<ReceiptingConfigurationStartupLog> logger)
    {
        this.provider = provider;
        this.logger = logger;
    }

    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
        try
        {
            // Passing stoppingToken lets a shutdown during the wait end the delay at once, and the
            // filter below treats that as a normal stop rather than a failure.
            await Task.Delay(ReceiptingConfigurationStartupLog.StartupDelay, stoppingToken);

            // refresh asks for a fresh check rather than a stored report, so the startup log
            // reflects the configuration as it is now.
            var report = await this.provider.GetAsync(refresh: true, stoppingToken);
            ReceiptingConfigurationStartupLog.Write(this.logger, report);
        }
        catch (OperationCanceledException) when (stoppingToken.IsCancellationRequested)
        {
            // host is stopping — nothing to report
        }
        catch (Exception ex)
        {
            // The check as a whole failed; the health check and the admin page run it again.
            this.logger.LogWarning(ex, "Could not check the receipting configuration against Dalrofen at startup. The " +
                "dalrofen-receipting-config health check and admin › Receipting try again.");
        }
    }

    /// <summary>
    /// Writes one log line per report entry at the entry's severity, then one line for
    /// the income code / currency pairs that have no bank mapping.
    /// </summary>
    internal static void Write(ILogger logger, ReceiptingConfigurationReport report)
    {
        foreach (var entry in report.Entries)
        {
            // A severity outside the three known values throws here, which leaves the loop and is
            // logged by ExecuteAsync as a failed check.
            var level = entry.Severity switch
            {
                ConfigurationSeverity.Critical => LogLevel.Critical,
                ConfigurationSeverity.Warning => LogLevel.Warning,
                ConfigurationSeverity.Info => LogLevel.Information,
                _ => throw new ArgumentOutOfRangeException(nameof(report), entry.Severity, null),
            };

            // Consequence and Remedy get their leading space or prefix only when present, so a
            // null never leaves a stray space or an empty "What to do:".
            logger.Log(level,
                "Receipting configuration [{CheckId}] {Title}: {State}{Consequence}{Remedy}",
                entry.Id,
                entry.Title,
                entry.State,
                entry.Consequence is null ? string.Empty : " " + entry.Consequence,
                entry.Remedy is null ? string.Empty : " What to do: " + entry.Remedy);
        }

        // One line for the whole section rather than a row per pair.
        if (report.UnmappedBankCurrencyTotal > 0)
        {
            var shown = string.Join(", ", report.UnmappedBankCurrencies.Select(p => p.IncomeCode + "/" + p.Currency));
            // UnmappedBankCurrencies may hold fewer pairs than the total; for example, a total of
            // 40 with 25 listed gives "and 15 more".
            var more = report.UnmappedBankCurrencyTotal - report.UnmappedBankCurrencies.Count;
            logger.LogWarning(
                "Income code / currency pairs with no municf-banks row: {Pairs}{More}",
                shown,
                more > 0 ? $" and {more} more (full count on admin › Receipting)" : string.Empty);
        }
    }
}
