using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Telvonex.Dalrofen.Modules.Receipting.Services.Configuration;

/// <summary>
/// A single finding: a rule broken, or a note worth seeing.
///
/// <para>Deliberately a flat title + state + consequence rather than a
/// catalogue code (<c>PV0042</c>): a code means nothing in front of a
/// supervisor, and the only thing that would translate it lives in the
/// Verify catalogue — a third copy of the same words. The consequence line is
/// what makes the warning legible to whoever owns the site, because on this
/// Promun every one of these gaps degrades to the same mute "Could not allocate
/// receipt number" a till operator already sees at payment time.</para>
/// </summary>
public sealed record ReceiptingConfigurationEntry(
    string Id,
    ConfigurationSeverity Severity,
    string Title,
    string State,
    string? Consequence = null,
    string? Remedy = null);

/// <summary>
/// A bank automatic-posting income code whose target currency is not one of
/// the site's configured currencies — the same per-mapping condition as a
/// money pay skip: that one method posts nothing, every other reconciles.
/// </summary>
public sealed record UnmappedBankCurrency(string IncomeCode, string Currency);

/// <summary>
/// Health of one operator account's till, checked the way the operator PWA
/// checks it when it opens a till: the same operator account backing the
/// caller that Verify flagged, asked whether it may post to a live till.
/// </summary>
public sealed record CallerTillCheck(
    string Name,
    int MachineNumber,
    string OperatorCode,
    CallerTillStatus Status)
{
    public bool IsValid => Status == CallerTillStatus.Valid;
}

/// <summary>
/// One Promun effective parameter with the value in effect and the source
/// that value came from: a site row, a legacy label, or the Promun till default.
/// </summary>
public sealed record TillParameterProvenance(
    string Label,
    string EffectiveValue,
    TillParameterSource Source,
    string SourceLabel)
{
    public string Describe() => Source switch
    {
        TillParameterSource.SiteRow => "site row",
        TillParameterSource.LegacyLabel => "legacy label " + SourceLabel,
        TillParameterSource.TillDefault => "Promun till default",
        _ => throw new ArgumentOutOfRangeException(nameof(Source), Source, null),
    };
}

/// <summary>
/// Each fact is read from a source that can speak — a column or a seeded row
/// — and spoken about with its name and the consequence, so a supervisor sees
/// which setting is absent, not a code they would have to look up.
/// </summary>
public sealed record ReceiptingConfigurationReport(
    DateTimeOffset CheckedAt,
    IReadOnlyList<ReceiptingConfigurationEntry> Entries,
    IReadOnlyList<UnmappedBankCurrency> UnmappedBankCurrencies,
    int UnmappedBankCurrencyTotal,
    IReadOnlyList<CallerTillCheck> Callers,
    IReadOnlyList<TillParameterProvenance> TillParameters)
{
    /// <summary>
    /// Caps the listed mappings. UnmappedBankCurrencyTotal keeps the full count, so it can exceed
    /// the list length.
    /// </summary>
    public const int MaxListedUnmappedBankCurrencies = 100;

    /// <summary>
    /// An empty report counts as Info, so the header shows no warning when nothing was found.
    /// Otherwise the worst is picked by the enum's numeric order.
    /// </summary>
    public ConfigurationSeverity WorstSeverity =>
        Entries.Count == 0 ? ConfigurationSeverity.Info : Entries.Max(e => e.Severity);

    /// <summary>Warnings and errors only — what the header summarises.</summary>
    public IReadOnlyList<ReceiptingConfigurationEntry> Issues =>
        Entries.Where(e => e.Severity != ConfigurationSeverity.Info)
            .OrderByDescending(e => e.Severity)
            .ToList();

    public ReceiptingConfigurationEntry? Find(string id) =>
        Entries.FirstOrDefault(e => string.Equals(e.Id, id, StringComparison.Ordinal));

    /// <summary>
    /// Case-insensitive, unlike Find, which matches entry ids ordinally.
    /// </summary>
    public CallerTillCheck? FindCaller(string name) =>
        Callers.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
}

/// <summary>
/// Cached, because the panel and pulse dots poll it. Only a produced report is
/// cached; a read failure propagates and the next call reads again.
/// </summary>
internal sealed class ReceiptingConfigurationReportProvider : IReceiptingConfigurationReportProvider, IDisposable
{
    internal static readonly TimeSpan CacheTtl = TimeSpan.FromMinutes(2);

    private readonly SemaphoreSlim _gate = new(1, 1);
    private IReceiptingConfigurationFactsReader _reader;
    private TimeProvider _time;
    private ReceiptingConfigurationReport? _cached;

    public ReceiptingConfigurationReportProvider(
        IReceiptingConfigurationFactsReader reader,
        TimeProvider time)
    {
        _reader = reader;
        _time = time;
    }

    public async Task<ReceiptingConfigurationReport> GetAsync(
        bool refresh = false, CancellationToken cancellationToken = default)
    {
        // Lock-free fast path for the polling panel. A refresh request always skips it, and so
        // does a stale or absent report; those wait on the gate.
        if (!refresh && _cached is { } cached && IsFresh(cached)) return cached;

        await _gate.WaitAsync(cancellationToken);
        try
        {
            // Re-checked after taking the gate: a caller that queued behind a read in progress
            // gets the report that read produced, rather than starting a second read.
            if (!refresh && _cached is { } locked && IsFresh(locked)) return locked;

            var facts = await _reader.ReadAsync(cancellationToken);
            // CheckedAt is stamped after the read finishes, so the two-minute window counts from
            // when the facts were evaluated, not from when the call began.
            var report = ReceiptingConfigurationEvaluator.Evaluate(facts, _time.GetUtcNow());
            // Only stored after Evaluate returns, so a throwing read or cancellation leaves the
            // previous report in place and the next call reads again.
            _cached = report;
            return report;
        }
        finally
        {
            // Released in finally, so a failing or cancelled read never leaves later callers
            // waiting.
            _gate.Release();
        }
    }

    /// <summary>
    /// Strictly less than: a report exactly CacheTtl old is stale. Checked at 10:00:00, it serves
    /// until just before 10:02:00.
    /// </summary>
    private bool IsFresh(ReceiptingConfigurationReport report) =>
        _time.GetUtcNow() - report.CheckedAt < CacheTtl;

    public void Dispose() => _gate.Dispose();
}
