/*
 * Works out which rate table a site's debtors module reads, what the debtors and ledger base
 * currencies are, and whether ledger posting and non-base tender are on. It then converts amounts
 * between tender and base under that reading. The provider reads a configured override or site
 * parameter first, then the ledger and debtors base rows, the ledger interface flag and the
 * multi-currency parameter, and builds one immutable context from them. That context is cached for
 * sixty seconds behind a single-entry gate, so concurrent callers within that window share one
 * resolution. A failed resolution throws and is not cached.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Metadata;
using Dapper;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Shared.Configuration;

/// <summary>
/// The reconciled picture of a site's currencies, resolved once from its own configuration.
/// </summary>
public sealed record DebtorsCurrencyContext(
    DebtorsRateSource RateSource,
    string DebtorsBaseCurrency,
    string? LedgerBaseCurrency,
    bool GeneralLedgerInterfaceEnabled,
    string ResolvedFrom)
{
    /// <summary>The parameter label that names the debtors rate source.</summary>
    public const string RateSourceParameterLabel = "MUN535-RATESRC";

    /// <summary>The parameter label that controls whether non-base tender is permitted.</summary>
    public const string MultiCurrencyParameterLabel = "MULTICUR";

    /// <summary>
    /// Whether a non-base tender is permitted; defaults to permitted.
    /// </summary>
    public bool MultiCurrencyPostingEnabled { get; init; } = true;

    /// <summary>
    /// Whether the debtors module runs in a currency other than the ledger's base: true only when the rate source is
    /// <c>munratess</c>, a ledger base is known and the two codes differ.
    /// </summary>
    public bool IsDisconnectedDebtorsModule => RateSource == DebtorsRateSource.Munrates && LedgerBaseCurrency is not null
                                               && !string.Equals(DebtorsBaseCurrency, LedgerBaseCurrency, StringComparison.OrdinalIgnoreCase);

    /// <summary>The rate table the rate source says holds the site's currencies.</summary>
    public string RateTableName => RateSource switch
    {
        DebtorsRateSource.Munrates => "munratess",
        DebtorsRateSource.Procur => "procur",
        _ => "prorates"
    };

    /// <summary>
    /// Converts a tender amount to the debtors base: divided by the rate under <c>munratess</c>, multiplied by it otherwise,
    /// rounded to two places away from zero.
    /// </summary>
    public decimal ToBase(decimal tenderAmount, decimal rate)
    {
        // Checked before dividing, so a zero rate raises ArgumentOutOfRangeException rather than
        // DivideByZeroException, and a negative rate cannot flip the sign of the result.
        RequirePositive(rate);
        // Under munratess the rate counts tender units per base unit, so tender 100 at rate 2
        // gives 50.00 base; under the other sources the same inputs give 200.00.
        return RateSource == DebtorsRateSource.Munrates
            ? Math.Round(tenderAmount / rate, 2, MidpointRounding.AwayFromZero)
            : Math.Round(tenderAmount * rate, 2, MidpointRounding.AwayFromZero);
    }

    /// <summary>The inverse, under the same reading.</summary>
    public decimal ToTender(decimal baseAmount, decimal rate)
    {
        RequirePositive(rate);
        // Reverses ToBase: base 50 at rate 2 gives 100.00 tender under munratess and 25.00
        // otherwise. Each direction rounds separately, so a round trip can differ by a cent: 100
        // at rate 3 gives 33.33, and 33.33 converts back to 99.99.
        return RateSource == DebtorsRateSource.Munrates
            ? Math.Round(baseAmount * rate, 2, MidpointRounding.AwayFromZero)
            : Math.Round(baseAmount / rate, 2, MidpointRounding.AwayFromZero);
    }

    /// <summary>
    /// The rate expressed per base unit: the reciprocal under <c>munratess</c>, the rate itself otherwise.
    /// </summary>
    public decimal ToBasePerUnit(decimal rate)
    {
        RequirePositive(rate);
        // Left unrounded, unlike the two conversions: rate 4 gives 0.25 under munratess and 4
        // elsewhere.
        return RateSource == DebtorsRateSource.Munrates ? 1m / rate : rate;
    }

    /// <summary>
    /// Parses a raw rate source code: <c>M</c> = munrates, <c>C</c> = procur, anything else prorates.
    /// </summary>
    public static DebtorsRateSource ParseRateSource(string? code) => Normalise(code) switch
    {
        "M" => DebtorsRateSource.Munrates,
        "C" => DebtorsRateSource.Procur,
        _ => DebtorsRateSource.Prorates
    };

    /// <summary>
    /// Whether the raw value names one of the three known sources — <c>P</c>, <c>M</c> or <c>C</c> — as opposed to
    /// <see cref="ParseRateSource"/>, which maps every other value to prorates.
    /// </summary>
    public static bool IsRecognisedRateSourceCode(string? code)
    {
        // Normalised first, so a stored " m " counts as recognised.
        var value = Normalise(code);
        return value is "P" or "M" or "C";
    }

    /// <summary>Anything but <c>N</c> leaves non-base tender permitted.</summary>
    public static bool ParseMultiCurrency(string? value) => Normalise(value) != "N";

    /// <summary>
    /// Shared by all three parsers; null is handled like blank text, which matches none of the
    /// codes, so ParseRateSource yields prorates and ParseMultiCurrency yields permitted.
    /// </summary>
    private static string Normalise(string? code) => (code ?? string.Empty).Trim().ToUpperInvariant();

    private static void RequirePositive(decimal rate)
    {
        if (rate <= 0m)
            throw new ArgumentOutOfRangeException(nameof(rate), rate, "A currency conversion needs a positive rate.");
    }
}

/// <summary>
/// Resolves a site's <see cref="DebtorsCurrencyContext"/> from its own configuration, caches it briefly, and reports what it found.
/// </summary>
internal sealed class DebtorsCurrencyContextProvider : IDebtorsCurrencyContextProvider
{
    private readonly IConnectionManager _connectionManager;
    private readonly Microsoft.Extensions.Options.IOptions<Contracts.Configuration.PromunOptions> _options;
    private readonly Microsoft.Extensions.Logging.ILogger<DebtorsCurrencyContextProvider> _logger;
    /// <summary>
    /// The last resolved context and the time it was stored. Both are written only while holding
    /// _gate, but GetAsync's fast path reads them without it.
    /// </summary>
    private DebtorsCurrencyContext? _cached;
    private DateTime _cachedAt;
    /// <summary>
    /// Lets one resolution run at a time, so callers that arrive during a lookup wait and then pick
    /// up its result.
    /// </summary>
    private readonly SemaphoreSlim _gate = new(1, 1);
    /// <summary>
    /// How long a resolved context is reused before the database is read again, so configuration
    /// changes take effect on the first call after this window.
    /// </summary>
    private static readonly TimeSpan CacheTtl = TimeSpan.FromSeconds(60);

    public DebtorsCurrencyContextProvider(IConnectionManager connectionManager, Microsoft.Extensions.Options.IOptions<Contracts.Configuration.PromunOptions> options,
        Microsoft.Extensions.Logging.ILogger<DebtorsCurrencyContextProvider> logger)
    {
        _connectionManager = connectionManager ?? throw new ArgumentNullException(nameof(connectionManager));
        _options = options ?? throw new ArgumentNullException(nameof(options));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <inheritdoc />
    public async Task<DebtorsCurrencyContext> GetAsync(CancellationToken cancellationToken = default)
    {
        // Fast path without the gate: a context stored less than sixty seconds ago is returned as
        // is.
        if (_cached is not null && DateTime.UtcNow - _cachedAt < CacheTtl)
            return _cached;

        // Awaited outside the try, so a cancelled wait, which never took the gate, does not reach
        // the Release in finally.
        await _gate.WaitAsync(cancellationToken);
        try
        {
            // Checked again because another caller may have finished resolving while this one
            // waited.
            if (_cached is not null && DateTime.UtcNow - _cachedAt < CacheTtl)
                return _cached;

            // If resolution throws, neither cache field changes, so the next call tries again.
            var resolved = await ResolveAsync(cancellationToken);
            _cached = resolved;
            // Stamped after the lookups finish, so the window starts once resolution completes.
            _cachedAt = DateTime.UtcNow;
            return resolved;
        }
        finally
        {
            // Runs on a cache hit, on success and on an exception alike, so a failed lookup cannot
            // leave later callers blocked.
            _gate.Release();
        }
    }

    private async Task<DebtorsCurrencyContext> ResolveAsync(CancellationToken ct)
    {
        // The rate source comes first because it decides which table supplies the debtors base
        // below.
        var (source, resolvedFrom) = await ResolveRateSourceAsync(ct);
        string? ledgerBase = await ReadProcurBaseAsync(ct);                 // `promun.procur` — the GL's currencies
        bool gl = await ReadGeneralLedgerInterfaceAsync(ct);
        // Under munratess the debtors base comes from its own table and may differ from the
        // ledger's. Otherwise it is the ledger base itself, so the module can never be
        // disconnected.
        string? debtorsBase = source == DebtorsRateSource.Munrates
            ? await ReadMunratesBaseAsync(ct)                       // `exd.munrates`
            : ledgerBase;

        // Resolution stops here when the consulted table has no row flagged base = "Y"; the
        // message names that table and how the source was chosen.
        if (string.IsNullOrWhiteSpace(debtorsBase))
        {
            string basePath = source == DebtorsRateSource.Munrates ? "exd.munrates" : "promun.procur";
            throw new InvalidOperationException(
                $"No base currency is flagged in {basePath} (base = \"Y\"). " +
                $"The debtors rate source is {source} ({resolvedFrom}); set the base currency on the site before using the bridge.");
        }

        bool multiCurrency = await ReadMultiCurrencyAsync(ct);
        // Both codes are trimmed and upper-cased so that later comparisons and log output see one
        // form; the ledger base stays null when procur has no base row.
        var context = new DebtorsCurrencyContext(source, debtorsBase.Trim().ToUpperInvariant(), ledgerBase?.Trim().ToUpperInvariant(), gl, resolvedFrom)
        {
            MultiCurrencyPostingEnabled = multiCurrency
        };
        _logger.LogInformation("Debtors currency: source={Source} ({ResolvedFrom}), debtors base={DebtorsBase}, GL base={LedgerBase}, GL interface={GlInterface}, " +
            "MULTICUR={MultiCur}, disconnected module={Disconnected}", context.RateSource, context.ResolvedFrom, context.DebtorsBaseCurrency,
            context.LedgerBaseCurrency ?? "(none)", context.GeneralLedgerInterfaceEnabled, context.MultiCurrencyPostingEnabled,
            context.IsDisconnectedDebtorsModule);

        // Only a warning: the context is still returned and cached.
        if (context.IsDisconnectedDebtorsModule && context.GeneralLedgerInterfaceEnabled)
        {
            _logger.LogWarning("Debtors module runs in {DebtorsBase} while the GL is in {LedgerBase}, yet inccof.mun-gl-iface is on. " +
                "Check whether GL posting from receipting is really intended at this site.", context.DebtorsBaseCurrency, context.LedgerBaseCurrency);
        }

        return context;
    }

    private async Task<(DebtorsRateSource Source, string ResolvedFrom)> ResolveRateSourceAsync(CancellationToken ct)
    {
        // A configured option takes precedence over the site parameter and is checked strictly,
        // throwing on an unknown code. An unknown site value below only falls back to prorates.
        string? overrideValue = _options.Value.DebtorsRateSource;
        if (!string.IsNullOrWhiteSpace(overrideValue))
        {
            if (!DebtorsCurrencyContext.IsRecognisedRateSourceCode(overrideValue))
                throw new InvalidOperationException($"Promun:DebtorsRateSource is '{overrideValue}'; valid values are P (prorates), M (munrates) or C (procur). Leave it unset to read the site's own {DebtorsCurrencyContext.RateSourceParameterLabel}.");

            return (DebtorsCurrencyContext.ParseRateSource(overrideValue), $"Promun:DebtorsRateSource override");
        }

        // Each read opens its own connection, disposed when the method returns.
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Shared.Entities.Inc.Incparm>());
        string sql = $"SELECT \"incvalue\" AS incvalue\r\nFROM {TableMetadataExtensions.GetTableName<Shared.Entities.Inc.Incparm>()}\r\nWHERE \"inclabel\" = ?";
        string? val = await connection.QueryFirstOrDefaultAsync<string>(new CommandDefinition(sql, new { Label = DebtorsCurrencyContext.RateSourceParameterLabel }, cancellationToken: ct));
        // A missing row or a blank value means prorates, the same default the unrecognised case
        // below uses.
        if (string.IsNullOrWhiteSpace(val))
            return (DebtorsRateSource.Prorates, $"{DebtorsCurrencyContext.RateSourceParameterLabel} unset, till default");

        if (!DebtorsCurrencyContext.IsRecognisedRateSourceCode(val))
        {
            _logger.LogWarning("{Label} is '{Value}', which the till does not recognise either; using prorates as it does.",
                DebtorsCurrencyContext.RateSourceParameterLabel, val);
            return (DebtorsRateSource.Prorates, $"{DebtorsCurrencyContext.RateSourceParameterLabel} unrecognised '{val.Trim()}', till default");
        }

        // ResolvedFrom records the normalised code: a stored " m " gives source Munrates and the
        // text "MUN535-RATESRC = M".
        return (DebtorsCurrencyContext.ParseRateSource(val), $"{DebtorsCurrencyContext.RateSourceParameterLabel} = {val.Trim().ToUpperInvariant()}");
    }

    /// <summary>
    /// Reads the <c>MULTICUR</c> parameter; anything but <c>N</c> leaves non-base tender permitted.
    /// </summary>
    private async Task<bool> ReadMultiCurrencyAsync(CancellationToken ct)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Shared.Entities.Inc.Incparm>());
        string sql = $"SELECT \"incvalue\" AS incvalue\r\nFROM {TableMetadataExtensions.GetTableName<Shared.Entities.Inc.Incparm>()}\r\nWHERE \"inclabel\" = ?";
        string? value = await connection.QueryFirstOrDefaultAsync<string>(new CommandDefinition(sql, new { Label = DebtorsCurrencyContext.MultiCurrencyParameterLabel }, cancellationToken: ct));
        // When there is no row, null is passed, which counts as permitted; only a value trimming
        // to N in any case turns non-base tender off.
        return DebtorsCurrencyContext.ParseMultiCurrency(value);
    }

    private async Task<string?> ReadProcurBaseAsync(CancellationToken ct)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Shared.Entities.Promun.Procur>());
        // Takes the first row flagged base = "Y", with the code cut to its first 12 characters;
        // when no row is flagged the result is null, which ResolveAsync treats as no ledger base.
        string sql = $"SELECT SUBSTRING(\"cur-code\", 1, 12) AS cur_code\r\nFROM {TableMetadataExtensions.GetTableName<Shared.Entities.Promun.Procur>()}\r\nWHERE \"base\" = ?";
        var row = await connection.QueryFirstOrDefaultAsync<Shared.Entities.Promun.Procur>(new CommandDefinition(sql,
            new { cur = new DbString { Value = "Y", Length = 1, IsAnsi = true } }, cancellationToken: ct));
        return row?.cur_code?.Trim();
    }

    /// <summary>
    /// The debtors site's base — <c>base = "Y"</c> on <c>exd.munrates</c>.
    /// </summary>
    private async Task<string?> ReadMunratesBaseAsync(CancellationToken ct)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Shared.Entities.Exd.Munrates>());
        // The same lookup against the debtors rate table, keeping up to 16 characters;
        // ResolveAsync calls it only when the source is munratess.
        string sql = $"SELECT SUBSTRING(\"cur-code\", 1, 16) AS cur_code\r\nFROM {TableMetadataExtensions.GetTableName<Shared.Entities.Exd.Munrates>()}\r\nWHERE \"base\" = ?";
        var row = await connection.QueryFirstOrDefaultAsync<Shared.Entities.Exd.Munrates>(new CommandDefinition(sql,
            new { cur = new DbString { Value = "Y", Length = 1, IsAnsi = true } }, cancellationToken: ct));
        return row?.cur_code?.Trim();
    }

    private async Task<bool> ReadGeneralLedgerInterfaceAsync(CancellationToken ct)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Shared.Entities.Inc.Inccof>());
        // The query has no ORDER BY, so the row it reads is whichever one the database returns
        // first.
        string sql = $"SELECT TOP 1 \"mun-gl-iface\" AS mun_gl_iface\r\nFROM {TableMetadataExtensions.GetTableName<Shared.Entities.Inc.Inccof>()}";
        var row = await connection.QueryFirstOrDefaultAsync<Shared.Entities.Inc.Inccof>(new CommandDefinition(sql, cancellationToken: ct));
        // No row, or a flag that is not true, leaves the ledger interface off.
        return row?.mun_gl_iface == true;
    }
}
