/*
 * Supplies receipting configuration read from the ledger, income and receipt databases.
 * FinancialPeriodService decides whether a date's financial period is open by comparing it with
 * the last closed period from expcof. It caches that value per instance until
 * ReloadConfigurationAsync refreshes it. ReceiptAllocationConfigService parses the mun116 incparm
 * value into an allocation layout and logs when the value looks incomplete.
 * ReceiptingConfigurationFactsReader gathers many independent facts for a report, wrapping each
 * read so that a failing database or table is recorded in its own probe instead of ending the
 * whole read.
 */
using System.Globalization;
using Dapper;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Telvonex.Dalrofen.Contracts.Configuration;
using Telvonex.Dalrofen.Contracts.Exceptions;
using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;
using Telvonex.Dalrofen.Modules.Receipting.Infrastructure.Outbox;
using Telvonex.Dalrofen.Modules.Receipting.Persistence;
using Telvonex.Dalrofen.Shared.Configuration;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Entities.Exd;
using Telvonex.Dalrofen.Shared.Entities.Inc;
using Telvonex.Dalrofen.Shared.Entities.Rec;
using Telvonex.Dalrofen.Shared.FeatureFlags;
using static Telvonex.Dalrofen.Shared.Metadata.TableMetadataExtensions;

namespace Telvonex.Dalrofen.Modules.Receipting.Services.Configuration;

/// <summary>Where a date falls in the financial calendar.</summary>
internal sealed record FinancialPeriodInfo(int Period, int FinancialYear, int MonthInYear, bool IsOpen);

/// <summary>
/// Financial periods from the GL calendar (expcof.year-end-mm). A period is open when it comes after
/// the last closed one (expcof.lper-cl-yy / lper-cl-mm); with nothing closed every period is open.
/// </summary>
internal sealed class FinancialPeriodService : IFinancialPeriodService
{
    private readonly IGLPostingRepository _ledger;
    private readonly IConnectionManager _connections;
    /// <summary>
    /// The last closed period is stored as yy*100+mm. It is read on first use and then kept for the
    /// life of this instance; null means it has not been read yet.
    /// </summary>
    private int? _lastClosed;

    public FinancialPeriodService(IGLPostingRepository ledger, IConnectionManager connections)
    {
        _ledger = ledger;
        _connections = connections;
    }

    public async Task<FinancialPeriodInfo> CalculatePeriodAsync(DateTime transactionDate, CancellationToken cancellationToken = default)
    {
        // The ledger's period is split using the same year*100+month encoding. For example, 2407
        // gives year 24 and month 7; the open check below is only meaningful if both sides use
        // this form.
        var period = await _ledger.CalculateFinancialPeriodAsync(transactionDate, cancellationToken);
        return new FinancialPeriodInfo(period, period / 100, period % 100, await IsPeriodOpenAsync(period, cancellationToken));
    }

    public async Task<bool> IsPeriodOpenAsync(int period, CancellationToken cancellationToken = default)
    {
        // The first call reads expcof, and later calls reuse the cached value. A period closed
        // after that read still counts as open until ReloadConfigurationAsync runs.
        _lastClosed ??= await ReadLastClosedAsync(cancellationToken);
        // A period is open only if it comes strictly after the last closed one. With 2406 closed,
        // 2406 is closed and 2407 is open. With no expcof row the value is 0, so every positive
        // period is open.
        return period > _lastClosed.Value;
    }

    public async Task ValidatePeriodIsOpenAsync(DateTime transactionDate, CancellationToken cancellationToken = default)
    {
        var info = await CalculatePeriodAsync(transactionDate, cancellationToken);
        // A closed period ends the operation with a ReceiptValidationException that carries the
        // period and the date.
        if (!info.IsOpen)
            throw new ReceiptValidationException($"Financial period {info.Period} of {transactionDate:yyyy-MM-dd} is closed");
    }

    /// <summary>
    /// This replaces the cached value unconditionally, so a newly closed period takes effect for
    /// every later check on this instance.
    /// </summary>
    public async Task ReloadConfigurationAsync(CancellationToken cancellationToken = default)
        => _lastClosed = await ReadLastClosedAsync(cancellationToken);

    private async Task<int> ReadLastClosedAsync(CancellationToken cancellationToken)
    {
        using var connection = await _connections.GetConnectionAsync(GetDatabaseName<Expcof>());
        // Only the first row in company order is used.
        var row = (await connection.QueryAsync<Expcof>(new CommandDefinition(
            $"SELECT \"lper-cl-yy\" AS lper_cl_yy, \"lper-cl-mm\" AS lper_cl_mm FROM {GetTableName<Expcof>()} ORDER BY company",
            cancellationToken: cancellationToken))).FirstOrDefault();
        // For example, lper-cl-yy 24 and lper-cl-mm 6 give 2406.
        return row is null ? 0 : row.lper_cl_yy * 100 + row.lper_cl_mm;
    }
}

/// <summary>The mun116 allocation layout from incparm.</summary>
internal sealed class ReceiptAllocationConfigService : IReceiptAllocationConfigService
{
    private readonly IConnectionManager _connections;
    private readonly ILogger<ReceiptAllocationConfigService> _logger;

    public ReceiptAllocationConfigService(IConnectionManager connections, ILogger<ReceiptAllocationConfigService> logger)
    {
        _connections = connections;
        _logger = logger;
    }

    public async Task<ReceiptAllocationConfig> GetConfigurationAsync(CancellationToken cancellationToken = default)
    {
        using var connection = await _connections.GetConnectionAsync(GetDatabaseName<Incparm>());
        // A missing mun116 row is parsed as an empty value instead of failing.
        var value = await connection.QueryFirstOrDefaultAsync<string?>(new CommandDefinition(
            $"SELECT incvalue FROM {GetTableName<Incparm>()} WHERE inclabel = ?", new { label = ReceiptingParameterLabels.Mun116 }, cancellationToken: cancellationToken));
        var config = ReceiptAllocationConfigParser.Parse(value ?? string.Empty, out var malformed);
        // A malformed value is only logged; the parsed config is still returned and used.
        if (malformed)
            _logger.LogWarning("incparm mun116 has fewer than {Minimum} entries; posting with what it holds", ReceiptAllocationConfigParser.MinimumPlausibleEntries);
        return config;
    }
}

/// <summary>Reads the configuration facts the receipting report is built from, each read on its own.</summary>
internal sealed class ReceiptingConfigurationFactsReader : IReceiptingConfigurationFactsReader
{
    private readonly IServiceScopeFactory _scopes;
    private readonly OutboxProcessor _outbox;
    private readonly IOptions<PromunOptions> _options;

    public ReceiptingConfigurationFactsReader(IServiceScopeFactory scopes, OutboxProcessor outbox, IOptions<PromunOptions> options)
    {
        _scopes = scopes;
        _outbox = outbox;
        _options = options;
    }

    public async Task<ReceiptingConfigurationFacts> ReadAsync(CancellationToken cancellationToken)
    {
        // Services are resolved from a scope created for this read, which is disposed when
        // ReadAsync returns.
        using var scope = _scopes.CreateScope();
        var services = scope.ServiceProvider;
        var connections = services.GetRequiredService<IConnectionManager>();
        // The business rules are read outside any probe, so a failure here ends ReadAsync. The
        // probed reads below record their failures instead.
        var rules = await services.GetRequiredService<IDatabaseConfigurationService>()
            .GetConfigurationAsync<ReceiptingBusinessLogic>(ModuleName.Receipting, cancellationToken);

        // Outbox state is copied from the processor's current properties. Each database fact is
        // read inside ProbeAsync, one after another.
        return new ReceiptingConfigurationFacts
        {
            ReceiptingModuleEnabled = await services.GetRequiredService<IFeatureFlagService>().IsModuleEnabledAsync(ModuleName.Receipting, cancellationToken),
            OutboxRunning = _outbox.IsRunning,
            OutboxDatabases = _outbox.Databases,
            OutboxEnabledAfterRestart = await ProbeAsync(async () =>
            {
                var saved = await services.GetRequiredService<ISdkConfigRepository>().GetConfigAsync(ConfigKey.Outbox.Enabled, cancellationToken);
                // A missing setting gives null. A saved value that is not a boolean, or is false,
                // gives false.
                return saved is null ? (bool?)null : bool.TryParse(saved.ConfigValue, out var on) && on;
            }),
            GeneralLedger = await ProbeAsync(async () =>
            {
                using var c = await connections.GetConnectionAsync(GetDatabaseName<Inccof>());
                var row = (await c.QueryAsync<Inccof>($"SELECT \"mun-gl-iface\" AS mun_gl_iface, \"mun-gl-online\" AS mun_gl_online FROM {GetTableName<Inccof>()} ORDER BY company")).FirstOrDefault();
                // When there is no inccof row, the probe holds null rather than recording a
                // failure.
                return row is null ? null! : new GeneralLedgerInterfaceRow(row.mun_gl_iface, row.mun_gl_online);
            }),
            CashbookInterface = await ProbeAsync(async () =>
            {
                using var c = await connections.GetConnectionAsync(GetDatabaseName<Expcof>());
                // Only the first row in company order is used, and a missing row gives null.
                var row = (await c.QueryAsync<Expcof>($"SELECT \"crd-csh-ifce\" AS crd_csh_ifce FROM {GetTableName<Expcof>()} ORDER BY company")).FirstOrDefault();
                return row is null ? (bool?)null : row.crd_csh_ifce;
            }),
            Parameters = await ProbeAsync<IReadOnlyDictionary<string, string>>(async () =>
            {
                using var c = await connections.GetConnectionAsync(GetDatabaseName<Incparm>());
                var labels = ReceiptingParameterLabels.All.ToHashSet(StringComparer.OrdinalIgnoreCase);
                var rows = await c.QueryAsync<Incparm>($"SELECT inclabel, incvalue FROM {GetTableName<Incparm>()}");
                // Labels are matched trimmed and case-insensitively. When a label appears more
                // than once, the first row's value wins, and a null value becomes an empty string.
                return rows.Where(r => labels.Contains(r.inclabel.Trim()))
                    .GroupBy(r => r.inclabel.Trim(), StringComparer.OrdinalIgnoreCase)
                    .ToDictionary(g => g.Key, g => g.First().incvalue ?? string.Empty, StringComparer.OrdinalIgnoreCase);
            }),
            BankMappings = await ProbeAsync(async () =>
            {
                using var c = await connections.GetConnectionAsync(GetDatabaseName<Municf>());
                var codes = await c.QueryAsync<string>($"SELECT code FROM {GetTableName<Municf>()}");
                var banks = await c.QueryAsync<MunicfBanks>($"SELECT code, currency FROM {GetTableName<MunicfBanks>()}");
                // Codes and currencies are trimmed so that padded values compare equal.
                return new BankMappingFacts(codes.Select(x => x.Trim()).ToList(), banks.Select(b => new IncomeCodeBank(b.code.Trim(), b.currency.Trim())).ToList());
            }),
            RateSourceOverride = _options.Value.DebtorsRateSource ?? string.Empty,
            Callers = rules.Callers ?? new List<ReceiptingCaller>(),
            Tills = await ProbeAsync(async () =>
            {
                using var c = await connections.GetConnectionAsync(GetDatabaseName<Munmmf>());
                var machines = await c.QueryAsync<int>($"SELECT mcno FROM {GetTableName<Munmmf>()}");
                var operators = await c.QueryAsync<string>($"SELECT \"op-code\" FROM {GetTableName<Munocf>()}");
                // Machine numbers become invariant-culture strings. Operator codes are trimmed and
                // compared case-insensitively.
                return new TillLookups(machines.Select(m => m.ToString(CultureInfo.InvariantCulture)).ToHashSet(),
                    operators.Select(o => o.Trim()).ToHashSet(StringComparer.OrdinalIgnoreCase));
            }),
            AllocationSetup = await ProbeAsync(async () =>
            {
                var allocation = await services.GetRequiredService<IIncomeRepository>().GetAutoAllocationConfigAsync(cancellationToken);
                using var inc = await connections.GetConnectionAsync(GetDatabaseName<Muntyp>());
                var types = await inc.QueryAsync<Muntyp>($"SELECT \"bmf-type\" AS bmf_type, \"des-eng\" AS des_eng, \"rcpt-code\" AS rcpt_code FROM {GetTableName<Muntyp>()}");
                using var rec = await connections.GetConnectionAsync(GetDatabaseName<Municf>());
                var codes = await rec.QueryAsync<Municf>($"SELECT code, \"desc-eng\" AS desc_eng, \"bmf-type\" AS bmf_type, vat FROM {GetTableName<Municf>()}");
                // This counts unposted munrct lines that still carry the auto-allocation
                // placeholder income code.
                var placeholders = await rec.ExecuteScalarAsync<int>(
                    $"SELECT COUNT(*) FROM {GetTableName<Munrct>()} WHERE code = ? AND \"rec-status\" = ?",
                    new { code = AutoAllocationService.AutoAllocationPlaceholder, status = "U" });
                return new AllocationSetupFacts
                {
                    PriorityOrder = allocation.PriorityOrder,
                    ResidualBalanceType = allocation.ResidualCreditBalanceType,
                    BalanceTypes = types.Select(t => new BalanceTypeRow(t.bmf_type, t.des_eng?.Trim() ?? string.Empty, t.rcpt_code?.Trim() ?? string.Empty)).ToList(),
                    IncomeCodes = codes.Select(x => new IncomeCodeRow(x.code.Trim(), x.desc_eng?.Trim() ?? string.Empty, x.bmf_type, x.vat)).ToList(),
                    UnpostedPlaceholderLines = placeholders
                };
            })
        };
    }

    /// <summary>
    /// Any exception from the read becomes a failed probe holding the exception's message,
    /// cancellation included. As a result, one unreachable database leaves the other facts intact.
    /// </summary>
    private static async Task<Probe<T>> ProbeAsync<T>(Func<Task<T>> read)
    {
        try
        {
            return Probe.Of(await read());
        }
        catch (Exception ex)
        {
            return Probe.Fail<T>(ex.Message);
        }
    }
}
