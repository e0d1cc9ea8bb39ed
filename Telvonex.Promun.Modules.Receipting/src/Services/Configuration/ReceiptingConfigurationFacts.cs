using Telvonex.Dalrofen.Contracts.Configuration;

namespace Telvonex.Dalrofen.Modules.Receipting.Services.Configuration;

/// <summary>The raw configuration facts of a receipting instance — what the reader found,
/// database by database, parameter by parameter. ReceiptingSetup interprets this; the
/// reader reports it (ADR-022). Facts are records, so the two read shapes compare exactly:
/// a re-read that finds no drift yields an equal value, and the audit writes nothing.</summary>
internal sealed record ReceiptingConfigurationFacts
{
    /// <summary>The installation-chosen enable from [telvonex:modules] (ADR-003) — not module
    /// config, but classified with it: the two together are what deployment means.</summary>
    public required bool ReceiptingModuleEnabled { get; init; }

    /// <summary>Whether the outbox processor is running now (ADR-007 §4) — the "submit will
    /// fail" condition at dialog-open time, and a drift-audit input.</summary>
    public required bool OutboxRunning { get; init; }

    /// <summary>The advertised outbox databases, duplicates preserved in configured order —
    /// the carrier for the raw-setting shape finding (key/factory mismatch, ADR-018).</summary>
    public required IReadOnlyList<string> OutboxDatabases { get; init; }

    /// <summary>[telvonex:outbox] EnabledAfterRestart read back by an independent reader (§4.7).</summary>
    public required Probe<bool?> OutboxEnabledAfterRestart { get; init; }

    /// <summary>GeneralLedger.System for this company/year — the gating row (§4.3).</summary>
    public required Probe<GeneralLedgerInterfaceRow> GeneralLedger { get; init; }

    /// <summary>UserOptions[20]: must be 0 — dalrofen's own cashbook must not also interface
    /// to the GL (§4.5).</summary>
    public required Probe<bool?> CashbookInterface { get; init; }

    /// <summary>The ARRPARM keys the receipt mapping reads (§4.4). These are company-scope —
    /// the same values from any Defaults in the company, or "ambiguous across companies"
    /// (§4.6). Maps key to value; missing key is unset, duplicated conflicting key is
    /// ambiguous.</summary>
    public required Probe<IReadOnlyDictionary<string, string>> Parameters { get; init; }

    /// <summary>
    /// Bank mapping facts from the database, wrapped in Probe like the other database reads. The
    /// plain settings, RateSourceOverride and Callers, are not.
    /// </summary>
    public required Probe<BankMappingFacts> BankMappings { get; init; }

    /// <summary>The direct settings key override for the fiscal-rate source (§4.8),
    /// <c>receipting:rate:source</c> — empty when no override is configured. The reader
    /// exposes the raw setting only; <see cref="ReceiptingSetup"/> resolves the trusted
    /// override value and ignores the key on untrusted systems (§4.8, §4.12). Read
    /// directly, not by composition, so a stray post-load edit of the composed
    /// <see cref="ReceiptingConfig.Rate"/> can never be mistaken for an override.</summary>
    public required string RateSourceOverride { get; init; }

    /// <summary>The configured caller allow-list, in the order configured (§8). Readable so
    /// the drift detector diffs the set — the tuple handler must not be given a System.*/
    /// master codes caller list (ADR-006 surface confinement).</summary>
    public required IReadOnlyList<ReceiptingCaller> Callers { get; init; }

    /// <summary>
    /// Till lookups, also read through a Probe so the outcome of the read is reported alongside the
    /// values for ReceiptingSetup to interpret.
    /// </summary>
    public required Probe<TillLookups> Tills { get; init; }

    /// <summary>Allocation-setup reference rows (§4.4, ADR-028): the Receipts BalanceType
    /// ranking and per-code VAT percent in dalrofen's own SYSTEM — inputs to deterministic
    /// allocation preparation, validated up front at AtStartup. Raw here; the interpretation
    /// (the up-front unposted-placeholder refusal, the exact-rate check, the residual type)
    /// is <see cref="ReceiptingSetup"/>'s, ADR-026 pattern.</summary>
    public required Probe<AllocationSetupFacts> AllocationSetup { get; init; }
}

/// <summary>
/// One BalanceTypes row as read. ReceiptCode is kept raw; mapping it to receipts is
/// ReceiptingSetup's job.
/// </summary>
public sealed record BalanceTypeRow(int BalanceType, string Description, string ReceiptCode);

/// <summary>
/// VatPercent is a decimal, so the per-code rate reaches the exact-rate check in ReceiptingSetup
/// without binary rounding.
/// </summary>
public sealed record IncomeCodeRow(string Code, string Description, int BalanceType, decimal VatPercent);

/// <summary>Raw allocation-setup reference rows: the balance-type priority order and the
/// residual balance type, all BalanceTypes, all IncomeCodes, plus the unposted-placeholder
/// line count.</summary>
public sealed record AllocationSetupFacts
{
    /// <summary>
    /// Ranking of balance types for allocation, so list order is meaningful. An equal set in a
    /// different order is a different ranking.
    /// </summary>
    public required IReadOnlyList<int> PriorityOrder { get; init; }

    /// <summary>
    /// A plain int, not a Probe, so whenever the AllocationSetup probe carries facts, a residual
    /// balance type is among them. Whether it names a real balance type is left to ReceiptingSetup.
    /// </summary>
    public required int ResidualBalanceType { get; init; }

    /// <summary>
    /// Every BalanceType row, unfiltered. PriorityOrder and ResidualBalanceType refer to these by
    /// number.
    /// </summary>
    public required IReadOnlyList<BalanceTypeRow> BalanceTypes { get; init; }

    /// <summary>
    /// Every IncomeCode row, unfiltered. Each row's BalanceType is meant to be matched against
    /// BalanceTypes by ReceiptingSetup, not here.
    /// </summary>
    public required IReadOnlyList<IncomeCodeRow> IncomeCodes { get; init; }

    /// <summary>Count of Entries lines satisfying the ADR-026 unposted-placeholder conjunction
    /// — > 0 is the up-front refusal (ADR-028).</summary>
    public required int UnpostedPlaceholderLines { get; init; }
}
