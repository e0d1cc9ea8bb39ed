/*
 * Turns already-read receipting reference data into a configuration report without doing any I/O.
 * Evaluate is the only entry point. When the module flag is off, it returns one Info entry and
 * empty lists. Otherwise it appends entries in a fixed order: posting, GL, cashbook, the
 * incparm-derived checks (mun116, till parameters, bank mapping, rate-source override), allocation
 * setup, then callers. Each Probe is matched as Read (with a value) or Failed (with an error), and
 * a failed read becomes a Warning entry instead of an exception. The helpers share no state, so
 * their call order only decides the order of entries in the report.
 */
using System.Globalization;
using Telvonex.Dalrofen.Contracts.Configuration;
using Telvonex.Dalrofen.Dba.Schema.Parameters;
using Telvonex.Dalrofen.Shared.Configuration;

namespace Telvonex.Dalrofen.Modules.Receipting.Services.Configuration;

/// <summary>
/// Turns observed reference data into the report. No I/O: everything it needs is in
/// <see cref="ReceiptingConfigurationFacts"/>, so every rule here is exercised without SQL.
/// </summary>
internal static class ReceiptingConfigurationEvaluator
{
    /// <summary>
    /// Remedy for the entries raised when incparm, inccof, expcof, the allocation setup, the bank
    /// mappings or the till lookups fail to read or come back empty; the saved outbox setting's
    /// failed read has its own remedy.
    /// </summary>
    private const string ConnectionsRemedy = "Check the connection on admin › Connections, then refresh this report.";

    /// <summary>
    /// Used only by the empty-order case in EvaluateAllocationOrder, the one Critical outcome of
    /// that check.
    /// </summary>
    private const string OrderRemedy =
        "Set the balance-type update order in Promun (MUN931), then re-check on admin › Receipting.";

    /// <summary>
    /// The report is built from the evaluated entries plus the lists they produce. checkedAt is
    /// only passed through to the report and plays no part in any rule.
    /// </summary>
    public static ReceiptingConfigurationReport Evaluate(
        ReceiptingConfigurationFacts facts,
        DateTimeOffset checkedAt)
    {
        // No probe is inspected on this path, so a failed read is not reported while the module is
        // off; the unmapped total is 0 and every list is empty.
        if (!facts.ReceiptingModuleEnabled)
        {
            return new ReceiptingConfigurationReport(
                checkedAt,
                [
                    new ReceiptingConfigurationEntry(
                        "receipting.module",
                        ConfigurationSeverity.Info,
                        "Receipting module is disabled",
                        "Features.Modules.Receipting is off: the bridge creates and posts no receipts, so its " +
                        "Promun configuration is not checked.",
                        null,
                        null)
                ],
                System.Array.Empty<UnmappedBankCurrency>(),
                0,
                System.Array.Empty<CallerTillCheck>(),
                System.Array.Empty<TillParameterProvenance>());
        }

        // Entries are appended in the order they appear in the report; the calls below fix that
        // order.
        var entries = new List<ReceiptingConfigurationEntry>();

        // EvaluatePosting yields one or two entries, hence AddRange. The GL and cashbook checks
        // always return exactly one entry, or throw on a probe shape they do not know.
        entries.AddRange(EvaluatePosting(facts.OutboxRunning, facts.OutboxDatabases, facts.OutboxEnabledAfterRestart));
        entries.Add(EvaluateGeneralLedger(facts.GeneralLedger));
        entries.Add(EvaluateCashbook(facts.CashbookInterface));

        // These defaults stay empty when incparm was not read, so the report still receives lists
        // rather than nulls.
        IReadOnlyList<TillParameterProvenance> tillParameters = [];
        IReadOnlyList<UnmappedBankCurrency> unmapped = [];
        var unmappedTotal = 0;

        // There is no default branch: a Parameters probe that is neither Read nor Failed adds no
        // entry and leaves the till parameters and unmapped pairs empty.
        switch (facts.Parameters)
        {
            case Probe<IReadOnlyDictionary<string, string>>.Read parameters:
                entries.Add(EvaluateAllocationParameter(parameters.Value));

                // Each till-parameter definition is resolved against the same incparm dictionary,
                // and the list keeps the definitions' order; it feeds both the Info entry and the
                // report.
                tillParameters = ReceiptingParameterLabels.TillParameters
                    .Select(definition => ResolveTillParameter(definition, parameters.Value))
                    .ToList();
                entries.Add(DescribeTillParameters(tillParameters));

                // When there is no MULTICUR row, TryGetValue leaves multiCurrency null and
                // ParseMultiCurrency decides what that means. The bank-mapping checks only go
                // further when it returns true.
                parameters.Value.TryGetValue("MULTICUR", out var multiCurrency);
                (var mapping, unmapped, unmappedTotal) =
                    EvaluateBankMapping(
                        DebtorsCurrencyContext.ParseMultiCurrency(multiCurrency),
                        facts.BankMappings);
                entries.Add(mapping);

                // Single throws unless exactly one resolved parameter carries the label
                // MUN535-RATESRC, compared without case. The definitions must therefore include
                // it, because its effective value is what the override is compared against.
                var rateSource = tillParameters.Single(p =>
                    string.Equals(p.Label, "MUN535-RATESRC", System.StringComparison.OrdinalIgnoreCase));
                // Returns null when no override is configured, and then no rate-source entry is
                // added.
                var rateEntry = EvaluateRateSourceOverride(facts.RateSourceOverride, rateSource);
                if (rateEntry is not null)
                {
                    entries.Add(rateEntry);
                }
                break;

            // One Warning under the mun116 key stands for every check skipped here: mun116,
            // MULTICUR, the till parameters, the bank mappings and the override.
            case Probe<IReadOnlyDictionary<string, string>>.Failed failed:
                entries.Add(new ReceiptingConfigurationEntry(
                    "allocation.mun116",
                    ConfigurationSeverity.Warning,
                    "Promun parameters could not be read",
                    $"Reading incparm failed: {failed.Error}",
                    "mun116, MULTICUR and the MUN535 till parameters were not checked, so neither were the bank " +
                    "mappings nor the rate-source override.",
                    ConnectionsRemedy));
                break;
        }

        // Allocation setup has its own probe, so it is evaluated whatever happened to the incparm
        // read.
        entries.AddRange(EvaluateAllocationSetup(facts.AllocationSetup));

        (var callerEntry, var callers) = EvaluateCallers(facts.Callers, facts.Tills);
        // The caller entry is null when no configured caller is usable; the caller list, empty in
        // that case, still goes into the report.
        if (callerEntry is not null)
        {
            entries.Add(callerEntry);
        }

        return new ReceiptingConfigurationReport(checkedAt, entries, unmapped, unmappedTotal, callers, tillParameters);
    }

    /// <summary>
    /// Yields one Critical entry when receipts cannot post, which stops the saved-setting checks;
    /// otherwise it yields one Info entry plus at most one Warning about the saved Outbox.Enabled
    /// value.
    /// </summary>
    private static IEnumerable<ReceiptingConfigurationEntry> EvaluatePosting(
        bool running,
        IReadOnlyList<string> databases,
        Probe<bool?> afterRestart)
    {
        // Database names are trimmed and compared without case, so " REC " counts as watching rec
        // but "rec2" does not.
        var watchesRec = databases.Any(d => string.Equals(d.Trim(), "rec", System.StringComparison.OrdinalIgnoreCase));

        if (!running || !watchesRec)
        {
            // When the processor is stopped, that cause wins even if rec is also missing from the
            // list; the database list only appears in the message when the processor is running.
            var cause = !running
                ? "The outbox processor is not running: Outbox.Enabled is off, or none of its databases was " +
                  "reachable when the service started (the startup log says which)."
                : "The outbox processor is running but does not watch the rec database, where receipts queue " +
                  "for posting (Active Databases: " + (databases.Count == 0 ? "none" : string.Join(", ", databases)) + ").";

            var message = cause;
            // The restart hint only applies to a stopped processor whose saved value already reads
            // true; a running processor that skips rec needs its database list changed instead.
            if (afterRestart is Probe<bool?>.Read { Value: true } && !running)
            {
                message += " Enable Outbox is already saved as on; it takes effect when the service restarts.";
            }

            yield return new ReceiptingConfigurationEntry(
                "posting.outbox",
                ConfigurationSeverity.Critical,
                "Receipts are not being posted",
                message,
                "Receipts created through the bridge are saved in munrct with rec-status U and stay there: " +
                "no debtor, cashbook or GL entries are written for them.",
                "Choose one. (1) Post from the bridge: on admin › Outbox turn Enable Outbox on and make sure " +
                "Active Databases includes rec, then restart the service — it reads these settings only at " +
                "startup. Before restarting, look at admin › Outbox › Messages: every receipt already waiting " +
                "posts at once with its original date, which may fall in a period Promun has since closed. " +
                "(2) Leave the outbox off and have the council run Promun's receipt update (mun116) for the " +
                "bridge's machines, as for any till.");
            // Ends the sequence so that a Critical posting state is not followed by an Info entry
            // saying receipts post.
            yield break;
        }

        yield return new ReceiptingConfigurationEntry(
            "posting.outbox",
            ConfigurationSeverity.Info,
            "Receipts post through the outbox",
            "The outbox processor is running and watches " + string.Join(", ", databases) + ".",
            null,
            null);

        // The processor is running and watches rec at this point. A saved value of null or true
        // adds nothing, false breaks out to the final Warning, and a failed read gets its own
        // Warning.
        switch (afterRestart)
        {
            case Probe<bool?>.Read { Value: null }:
                yield break;

            case Probe<bool?>.Read { Value: true }:
                yield break;

            case Probe<bool?>.Read { Value: false }:
                break;

            case Probe<bool?>.Failed failed:
                // Both held, so a restart is not needed — but the configuration table is still the read that
                // failed, not a promise, so the saved value is flagged unknown rather than as stopping.
                yield return new ReceiptingConfigurationEntry(
                    "posting.outbox.persisted",
                    ConfigurationSeverity.Warning,
                    "Saved outbox setting could not be read",
                    "Reading Outbox.Enabled from sdk_configs failed: " + failed.Error,
                    "Whether posting survives a restart was not checked.",
                    "Check admin › Outbox once the configuration table is reachable.");
                yield break;

            // Any other probe shape adds nothing further, unlike the GL and cashbook checks, which
            // throw.
            default:
                yield break;
        }

        // The running processor has it on, so the session works; what is false is the saved value,
        // and the next restart reverts to it.
        yield return new ReceiptingConfigurationEntry(
            "posting.outbox.persisted",
            ConfigurationSeverity.Warning,
            "Posting will stop at the next restart",
            "Outbox.Enabled is saved as false, but the running processor has it on — it started before " +
            "that value was saved.",
            "After the next service restart (a Windows update is enough) the outbox stays off and receipts " +
            "stay at rec-status U.",
            "If the bridge is meant to post, turn Enable Outbox on at admin › Outbox now. If the council " +
            "posts with mun116 instead, leave it and tell them before the restart.");
    }

    /// <summary>
    /// The cases are tried in order, so it matters. No row comes first, then the interface switched
    /// off; the Online test is only reached when the interface is on, and the not-null case means
    /// both flags are on. For example, Enabled true with Online false gives "GL entries wait for
    /// mun042".
    /// </summary>
    private static ReceiptingConfigurationEntry EvaluateGeneralLedger(Probe<GeneralLedgerInterfaceRow?> probe)
    {
        switch (probe)
        {
            case Probe<GeneralLedgerInterfaceRow?>.Read { Value: null }:
                return new ReceiptingConfigurationEntry(
                    "gl.interface",
                    ConfigurationSeverity.Warning,
                    "No income control record",
                    "inccof has no row, so the GL interface reads as off: the bridge posts no GL entries for " +
                    "receipts, as Promun would.",
                    "Receipts reach the debtors ledger and the cashbook only.",
                    "If this council's receipts should reach the GL, create the control record in Promun " +
                    "(mun931, Debtors Control File) and switch on the GL interface (mun-gl-iface).");

            case Probe<GeneralLedgerInterfaceRow?>.Read { Value.Enabled: false }:
                return new ReceiptingConfigurationEntry(
                    "gl.interface",
                    ConfigurationSeverity.Info,
                    "GL interface off",
                    "inccof.mun-gl-iface is off: receipts post no GL entries, the same as at the counter.",
                    null,
                    null);

            case Probe<GeneralLedgerInterfaceRow?>.Read { Value.Online: false }:
                return new ReceiptingConfigurationEntry(
                    "gl.interface",
                    ConfigurationSeverity.Info,
                    "GL entries wait for mun042",
                    "inccof.mun-gl-iface is on and mun-gl-online is off: the GL entries from receipts are staged " +
                    "in mungltr, not written to the ledger.",
                    "They reach the GL only when the council runs the GL transaction update.",
                    "Run mun042 (GL transaction update) in Promun to transfer staged entries to the ledger — for " +
                    "bridge receipts exactly as for counter receipts.");

            case Probe<GeneralLedgerInterfaceRow?>.Read { Value: not null }:
                return new ReceiptingConfigurationEntry(
                    "gl.interface",
                    ConfigurationSeverity.Info,
                    "GL posted online",
                    "inccof.mun-gl-iface and mun-gl-online are on: receipts' GL entries are written straight to " +
                    "the ledger.",
                    null,
                    null);

            case Probe<GeneralLedgerInterfaceRow?>.Failed failed:
                return new ReceiptingConfigurationEntry(
                    "gl.interface",
                    ConfigurationSeverity.Warning,
                    "GL interface could not be read",
                    "Reading inccof failed: " + failed.Error,
                    "Receipts still post according to inccof; this report cannot say what that is.",
                    ConnectionsRemedy);

            default:
                // A record left out of this switch would not be caught by the compiler; this is the
                // tripwire for the next Probe<T> case.
                throw new System.ArgumentOutOfRangeException(nameof(probe), probe, null);
        }
    }

    /// <summary>
    /// A null value means expcof has no row; this is reported as a Warning, unlike an explicit
    /// false, which is Info.
    /// </summary>
    private static ReceiptingConfigurationEntry EvaluateCashbook(Probe<bool?> probe)
    {
        switch (probe)
        {
            case Probe<bool?>.Read { Value: null }:
                return new ReceiptingConfigurationEntry(
                    "cashbook.interface",
                    ConfigurationSeverity.Warning,
                    "No expenditure control record",
                    "expcof has no row, so the cashbook interface reads as off: the bridge writes no cashbook " +
                    "(cshtdf) entries, as Promun would.",
                    "Cash, bank and card receipts reach the debtors ledger and GL but not the cashbook.",
                    "If this council keeps its cashbook through receipting, create the expenditure control record " +
                    "(expcof) in Promun and switch on crd-csh-ifce.");

            case Probe<bool?>.Read { Value: false }:
                return new ReceiptingConfigurationEntry(
                    "cashbook.interface",
                    ConfigurationSeverity.Info,
                    "Cashbook interface off",
                    "expcof.crd-csh-ifce is off: receipts write no cashbook (cshtdf) entries, the same as at the " +
                    "counter.",
                    null,
                    null);

            case Probe<bool?>.Read { Value: true }:
                return new ReceiptingConfigurationEntry(
                    "cashbook.interface",
                    ConfigurationSeverity.Info,
                    "Cashbook interface on",
                    "expcof.crd-csh-ifce is on: cash, bank and card receipts write cashbook (cshtdf) entries.",
                    null,
                    null);

            case Probe<bool?>.Failed failed:
                return new ReceiptingConfigurationEntry(
                    "cashbook.interface",
                    ConfigurationSeverity.Warning,
                    "Cashbook interface could not be read",
                    "Reading expcof (exd) failed: " + failed.Error,
                    "Receipts still post according to expcof; this report cannot say what that is.",
                    ConnectionsRemedy);

            default:
                // A record left out of this switch would not be caught by the compiler; this is the
                // tripwire for the next Probe<T> case.
                throw new System.ArgumentOutOfRangeException(nameof(probe), probe, null);
        }
    }

    /// <summary>
    /// Any probe other than Read, including one that is neither Read nor Failed (reported as "not
    /// read"), yields one Warning and skips all four allocation checks.
    /// </summary>
    private static IEnumerable<ReceiptingConfigurationEntry> EvaluateAllocationSetup(Probe<AllocationSetupFacts> probe)
    {
        if (probe is not Probe<AllocationSetupFacts>.Read { Value: var setup })
        {
            var error = probe is Probe<AllocationSetupFacts>.Failed failed ? failed.Error : "not read";
            yield return new ReceiptingConfigurationEntry(
                "allocation.order",
                ConfigurationSeverity.Warning,
                "Allocation setup could not be read",
                "Reading inccof / muntyp / municf failed: " + error,
                "Whether a lump sum can be split, and whether its lines can be named and VAT-rated, was not " +
                "checked.",
                ConnectionsRemedy);
            yield break;
        }

        // These three checks always yield an entry and the placeholder check is optional, so a
        // readable setup gives three or four entries.
        yield return EvaluateAllocationOrder(setup);
        yield return EvaluateAllocationCodeMap(setup);
        yield return EvaluateRateAmbiguity(setup);

        var placeholder = EvaluatePlaceholderLines(setup);
        if (placeholder is not null)
        {
            yield return placeholder;
        }
    }

    /// <summary>
    /// There are three outcomes: an empty order is Critical, an order naming balance types with no
    /// muntyp row is a Warning, and otherwise an Info entry describes the order and the residual
    /// type. For example, order [1, 5] with muntyp holding only type 1 gives "lists 5".
    /// </summary>
    private static ReceiptingConfigurationEntry EvaluateAllocationOrder(AllocationSetupFacts facts)
    {
        if (facts.PriorityOrder.Count == 0)
        {
            // ReceiptBalanceCalculationTotRECEIPT is a no-op at an empty order, leaving the whole book value
            // as leftovers; the balance-type update turns that into
            // "SYSERRORM / balance type 0->Balance type not setup in muntyp"
            // (MUNDEBTACC.cs:1513,1793-1796), i.e. munrct line 6 = 0.
            return new ReceiptingConfigurationEntry(
                "allocation.order",
                ConfigurationSeverity.Critical,
                "No balance-type update order",
                "inccof.mun-bmf-ord is empty, so a lump sum has no order to allocate in.",
                "A payment that does not name its own income code cannot be split across the account's " +
                "balances; the bridge refuses it rather than receipting it against the placeholder.",
                OrderRemedy);
        }

        // The set of known types drops duplicates, while unknown keeps the order's sequence,
        // including any repeats.
        var known = facts.BalanceTypes.Select(t => t.BalanceType).ToHashSet();
        var unknown = facts.PriorityOrder.Where(t => !known.Contains(t)).ToList();
        if (unknown.Count > 0)
        {
            return new ReceiptingConfigurationEntry(
                "allocation.order",
                ConfigurationSeverity.Warning,
                "Update order names balance types that do not exist",
                "inccof.mun-bmf-ord lists " + Join(unknown) + ", which have no muntyp row.",
                "Those positions allocate nothing; a payment falls through them to the types that follow.",
                "Correct the order in Promun (MUN931), or add the missing balance types (MUN904).");
        }

        // A residual balance type of 0 is read as "none set"; any other number is named as the
        // type that leftovers credit.
        var residual = facts.ResidualBalanceType == 0
            ? "no residual balance type is set (inccof.mun-resid-cr)"
            : $"leftovers credit balance type {facts.ResidualBalanceType}";

        return new ReceiptingConfigurationEntry(
            "allocation.order",
            ConfigurationSeverity.Info,
            "Balance-type update order is set",
            $"inccof.mun-bmf-ord allocates in the order {Join(facts.PriorityOrder)}; " +
            residual + ".",
            null,
            null);
    }

    /// <summary>
    /// Checks that each ordered balance type's muntyp.rcpt-code exists in municf and that municf's
    /// bmf-type points back to the same type. A blank or missing code is Critical and a mismatch
    /// alone is a Warning.
    /// </summary>
    private static ReceiptingConfigurationEntry EvaluateAllocationCodeMap(AllocationSetupFacts facts)
    {
        if (facts.PriorityOrder.Count == 0)
        {
            return new ReceiptingConfigurationEntry(
                "allocation.code-map",
                ConfigurationSeverity.Info,
                "Income codes for allocation not checked",
                "There is no update order to check the balance types of.",
                null,
                null);
        }

        // Income codes are keyed by their trimmed code without case, so " ab" and "AB" match.
        // ToDictionary throws ArgumentException if two codes become equal under that rule.
        var codes = facts.IncomeCodes.ToDictionary(c => c.Code.Trim(), StringComparer.OrdinalIgnoreCase);

        // Each position in the order is mapped to its muntyp row, taking the first match. Types
        // with no row are dropped here because EvaluateAllocationOrder already reports them, and a
        // type repeated in the order appears once per repeat.
        var ordered = facts.PriorityOrder
            .Select(type => facts.BalanceTypes.FirstOrDefault(t => t.BalanceType == type))
            .Where(t => t is not null)
            .Select(t => t!)
            .ToList();

        // Blank and dangling are disjoint. Disagree can only hold codes that TryGetValue found, so
        // it never overlaps either of them.
        var blank = ordered.Where(t => string.IsNullOrWhiteSpace(t.ReceiptCode)).ToList();

        var dangling = ordered
            .Where(t => !string.IsNullOrWhiteSpace(t.ReceiptCode) && !codes.ContainsKey(t.ReceiptCode.Trim()))
            .ToList();

        // muntyp.rcpt-code is an income-code number (AllocateReceiptValue, MUNDEBTACC.cs:1879-1887) and
        // GetIncomeCodeInformation resolves it through municf's primary key, so munrct line 19 is the
        // municf code whose municf.bmf-type is the balance type. That makes the model's reverse index
        // municf.bmf-type -> muntyp.rcpt-code — and a code pointing at the wrong type makes the
        // allocation fail with a balance-type error (MUNDEBTACC.cs:1896-1928) rather than misallocate.
        var disagree = ordered
            .Where(t => codes.TryGetValue(t.ReceiptCode.Trim(), out var code) && code.BalanceType != t.BalanceType)
            .ToList();

        // The count is of ordered rows, so a type listed twice in the order is counted twice.
        if (blank.Count == 0 && dangling.Count == 0 && disagree.Count == 0)
        {
            return new ReceiptingConfigurationEntry(
                "allocation.code-map",
                ConfigurationSeverity.Info,
                "Every balance type in the order names an income code",
                $"All {ordered.Count} ordered balance types have a muntyp.rcpt-code that exists in municf.",
                null,
                null);
        }

        // Each problem kind adds one clause. For example, type 2 with a blank code and type 3
        // naming code Z, which is not in municf, give "2 have a blank muntyp.rcpt-code; 3 name
        // income codes that are not in municf (Z)".
        var parts = new List<string>();
        if (blank.Count > 0)
        {
            parts.Add(Join(blank.Select(t => t.BalanceType)) + " have a blank muntyp.rcpt-code");
        }
        if (dangling.Count > 0)
        {
            parts.Add(Join(dangling.Select(t => t.BalanceType)) + " name income codes that are not in municf (" +
                      Join(dangling.Select(t => t.ReceiptCode.Trim())) + ")");
        }
        if (disagree.Count > 0)
        {
            parts.Add(Join(disagree.Select(t => t.BalanceType)) + " name codes whose municf.bmf-type points back at " +
                      "a different type");
        }

        // Missing codes make the entry Critical because the payment is refused; codes that only
        // point back at a different type make it a Warning.
        return new ReceiptingConfigurationEntry(
            "allocation.code-map",
            blank.Count > 0 || dangling.Count > 0 ? ConfigurationSeverity.Critical : ConfigurationSeverity.Warning,
            "Balance types in the order cannot be receipted",
            "In inccof.mun-bmf-ord: " + string.Join("; ", parts) + ".",
            "A payment that reaches one of these is refused, because the line has no income code to be " +
            "written or fiscalised as.",
            "Set each balance type's receipt code in Promun (MUN904) and make sure it exists in the income " +
            "code masterfile (MUN910).");
    }

    /// <summary>
    /// Finds balance types whose income codes carry more than one VAT rate, and warns only for the
    /// types that appear in the update order.
    /// </summary>
    private static ReceiptingConfigurationEntry EvaluateRateAmbiguity(AllocationSetupFacts facts)
    {
        // Membership test only; duplicates in the order do not matter here.
        var inOrder = facts.PriorityOrder.ToHashSet();

        // Codes with balance type 0 are left out. Each remaining group needs at least two distinct
        // rates. For example, type 4 with codes at 15 and 0 gives Rates [0, 15], and Reachable is
        // true when 4 is in the order.
        var ambiguity = facts.IncomeCodes
            .Where(c => c.BalanceType != 0)
            .GroupBy(c => c.BalanceType)
            .Where(g => g.Select(c => c.VatPercent).Distinct().Count() > 1)
            .Select(g => (BalanceType: g.Key,
                Rates: g.Select(c => c.VatPercent).Distinct().Order().ToList(),
                Reachable: inOrder.Contains(g.Key)))
            .OrderBy(x => x.BalanceType)
            .ToList();

        // A balance type the allocation can never draw from has no rate for a lump sum to be booked at.
        var reachable = ambiguity.Where(a => a.Reachable).ToList();
        // When no ambiguous type is reachable the result is Info. The message still counts
        // unreachable ambiguous types, so they are visible without raising the severity.
        if (reachable.Count == 0)
        {
            return new ReceiptingConfigurationEntry(
                "allocation.rate-ambiguity",
                ConfigurationSeverity.Info,
                "VAT rate is unambiguous for every allocated balance type",
                ambiguity.Count == 0
                    ? "No balance type has income codes at different VAT rates."
                    : $"{ambiguity.Count} balance type(s) have income codes at different rates, but none is in the " +
                      "update order, so no lump sum allocates to them.",
                null,
                null);
        }

        // Rates are formatted with "0.##" in the invariant culture, so 15.5 shows as "15.5%", 15
        // as "15%", and 14.999 rounds to "15%".
        var detail = string.Join("; ", reachable.Select(a =>
            $"type {a.BalanceType} at {string.Join(" / ", a.Rates.Select(r => r.ToString("0.##", CultureInfo.InvariantCulture) + "%"))}"));

        return new ReceiptingConfigurationEntry(
            "allocation.rate-ambiguity",
            ConfigurationSeverity.Warning,
            "A balance type's income codes disagree about VAT",
            "In the update order, " + detail + ".",
            "Every lump sum against one of these is rated at the code named by muntyp.rcpt-code, so receipts on " +
            "the other codes declare the wrong VAT to the fiscal device.",
            "Give the balance type one rate, or split it into balance types per rate, in Promun (MUN910 income " +
            "codes, MUN904 balance types).");
    }

    /// <summary>
    /// Returns null when the count is zero, so the entry only appears while such lines exist; any
    /// positive count is Critical.
    /// </summary>
    private static ReceiptingConfigurationEntry? EvaluatePlaceholderLines(AllocationSetupFacts facts)
    {
        if (facts.UnpostedPlaceholderLines == 0)
        {
            return null;
        }

        return new ReceiptingConfigurationEntry(
            "allocation.placeholder",
            ConfigurationSeverity.Critical,
            "Unposted receipt lines carry the allocation placeholder",
            $"{facts.UnpostedPlaceholderLines} munrct line(s) are coded \"ZZ\" " +
            "and have not posted.",
            "They were written before the allocation fix. Posting them books the money against the placeholder " +
            "income code and declares its VAT rate to the fiscal device.",
            "Reverse and re-take those receipts before the day is closed; they cannot be corrected by posting.");
    }

    /// <summary>
    /// Joins with ", " after dropping values whose text is null or empty. For example, [3, 7] gives
    /// "3, 7", and an empty sequence gives an empty string.
    /// </summary>
    private static string Join<T>(IEnumerable<T> values)
    {
        return string.Join(", ", values.Select(v => v?.ToString()).Where(v => !string.IsNullOrEmpty(v)));
    }

    /// <summary>
    /// Returns the entry, the unmapped pairs (capped for listing) and the full unmapped count. Only
    /// the Warning for missing pairs returns a non-empty list; every other path returns an empty
    /// list and 0.
    /// </summary>
    private static (ReceiptingConfigurationEntry, IReadOnlyList<UnmappedBankCurrency>, int) EvaluateBankMapping(
        bool multiCurrency,
        Probe<BankMappingFacts> probe)
    {
        // With single-currency banking, municf-banks is irrelevant, so the probe is not even
        // inspected.
        if (!multiCurrency)
        {
            return (new ReceiptingConfigurationEntry(
                    "multicurrency.bank-mapping",
                    ConfigurationSeverity.Info,
                    "Single-currency banking",
                    "MULTICUR is N: each receipt's bank comes from municf.bank; municf-banks is not used.",
                    null,
                    null),
                System.Array.Empty<UnmappedBankCurrency>(),
                0);
        }

        BankMappingFacts bankMappings;
        switch (probe)
        {
            case Probe<BankMappingFacts>.Read { Value: var mappings }:
                bankMappings = mappings;
                break;

            // A failed probe and any other non-Read shape both end here; only the error text
            // differs.
            default:
                var error = probe is Probe<BankMappingFacts>.Failed failed ? failed.Error : "not read";
                return (new ReceiptingConfigurationEntry(
                        "multicurrency.bank-mapping",
                        ConfigurationSeverity.Warning,
                        "Bank mappings could not be read",
                        "Reading municf / municf-banks failed: " + error,
                        "Income codes without a bank for a currency were not checked.",
                        ConnectionsRemedy),
                    System.Array.Empty<UnmappedBankCurrency>(),
                    0);
        }

        // ReceiptBankingService.GetIncomeCodeBank maps with (IncomeCode, Currency) as the key, so two rows
        // that collide on it are one mapping, not two (ReceiptBankingService.cs:224-227).
        var mapped = bankMappings.Mappings
            .Where(m => !string.IsNullOrWhiteSpace(m.IncomeCode) && !string.IsNullOrWhiteSpace(m.Currency))
            .Select(m => MappingKey(m.IncomeCode, m.Currency))
            .ToHashSet(StringComparer.Ordinal);

        // Currencies come from every row with a non-blank currency, even rows whose income code is
        // blank. They are upper-cased, made distinct and sorted, so " usd" and "USD" count once.
        var currencies = bankMappings.Mappings
            .Where(m => !string.IsNullOrWhiteSpace(m.Currency))
            .Select(m => m.Currency.Trim().ToUpperInvariant())
            .Distinct(StringComparer.Ordinal)
            .Order(StringComparer.Ordinal)
            .ToList();

        // With no currency there are no pairs to test, so the result is a Warning with an empty
        // list instead of a cross product.
        if (currencies.Count == 0)
        {
            return (new ReceiptingConfigurationEntry(
                    "multicurrency.bank-mapping",
                    ConfigurationSeverity.Warning,
                    "No multi-currency bank mappings",
                    "MULTICUR is Y but municf-banks has no rows, so no income code has a bank for any currency.",
                    "A receipt on one of these is banked to the income code's municf.bank, with a warning in the " +
                    "log; Promun's receipt update (mun116up) stops on the same receipt instead (\"not mapped " +
                    "multicurrency banks\").",
                    "Map each income code's bank per currency in Promun (mun910, Income Codes), or set MULTICUR to N " +
                    "(mun900i) if the site banks in one currency."),
                System.Array.Empty<UnmappedBankCurrency>(),
                0);
        }

        // Income codes are trimmed, made distinct without case and sorted, so the pairs come out
        // in a stable order.
        var codes = bankMappings.IncomeCodes
            .Where(c => !string.IsNullOrWhiteSpace(c))
            .Select(c => c.Trim())
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .Order(StringComparer.OrdinalIgnoreCase)
            .ToList();

        // Every code is paired with every currency the site maps. For example, codes A and B with
        // rows (A,USD), (A,EUR) and (B,USD) leave the single pair (B,EUR) unmapped.
        var unmapped = codes
            .SelectMany(code => currencies, (code, currency) => (code, currency))
            .Where(a => !mapped.Contains(MappingKey(a.code, a.currency)))
            .Select(a => new UnmappedBankCurrency(a.code, a.currency))
            .ToList();

        var currencyList = string.Join(", ", currencies);

        if (unmapped.Count == 0)
        {
            return (new ReceiptingConfigurationEntry(
                    "multicurrency.bank-mapping",
                    ConfigurationSeverity.Info,
                    "Every income code has a bank for each currency",
                    $"MULTICUR is Y and all {codes.Count} income codes have a municf-banks row for {currencyList}.",
                    null,
                    null),
                System.Array.Empty<UnmappedBankCurrency>(),
                0);
        }

        // The listed pairs are cut at MaxListedUnmappedBankCurrencies, while the count returned
        // alongside stays the full number, so the report can say how many were left out.
        return (new ReceiptingConfigurationEntry(
                "multicurrency.bank-mapping",
                ConfigurationSeverity.Warning,
                "Income codes without a bank for a currency",
                $"MULTICUR is Y and {unmapped.Count} income code / currency pair(s) have no municf-banks row " +
                $"(currencies mapped at this site: {currencyList}).",
                "A receipt on one of these is banked to the income code's municf.bank, with a warning in the log; " +
                "Promun's receipt update (mun116up) stops on the same receipt instead (\"not mapped multicurrency " +
                "banks\").",
                "Add the missing income code / currency / bank rows in Promun (mun910, Income Codes). The pairs " +
                "are listed on admin › Receipting."),
            unmapped.Take(ReceiptingConfigurationReport.MaxListedUnmappedBankCurrencies).ToList(),
            unmapped.Count);
    }

    /// <summary>
    /// Builds one comparable key from a code and a currency by trimming and upper-casing both, so "
    /// a1 " with "usd" becomes "A1|USD". This matches the normalisation of the currency list.
    /// </summary>
    private static string MappingKey(string incomeCode, string currency)
    {
        return incomeCode.Trim().ToUpperInvariant() + "|" + currency.Trim().ToUpperInvariant();
    }

    /// <summary>
    /// Checks that incparm's mun116 row exists, is not blank, and has enough comma-separated
    /// entries to reach the document-type position.
    /// </summary>
    private static ReceiptingConfigurationEntry EvaluateAllocationParameter(
        IReadOnlyDictionary<string, string> parameters)
    {
        // layout stays null when there is no mun116 row; the message below tells that apart from a
        // row that is present but blank.
        parameters.TryGetValue("mun116", out var layout);

        if (string.IsNullOrWhiteSpace(layout))
        {
            // Empty DecodedParameters[36] is caught by Promun's own guard
            // ("incparm mun116 not setup correctly", MUNPOSTRECPT.cs:80+135); parameters[11] is never
            // read by the balance-type update (MUNDEBTACC.cs:1157-1216).
            return new ReceiptingConfigurationEntry(
                "allocation.mun116",
                ConfigurationSeverity.Critical,
                "Receipt update parameter mun116 is missing",
                layout is null
                    ? "incparm has no mun116 row."
                    : "incparm's mun116 row is blank.",
                "Promun's own receipt update (mun116up) refuses to post " +
                "any receipt without it. The bridge does not read it that way and posts anyway — with no " +
                "allocation strategy, no balance-type priority order and a fallback document type.",
                "Create the mun116 parameter in Promun (mun900i) with the site's allocation layout.");
        }

        // Empty fields count as entries, so "a,,b" has 3 entries; only the count is checked, not
        // the contents.
        var entries = layout.Split(',').Length;
        // The document type sits at zero-based index 41, so a valid layout needs at least 42
        // entries, that is 41 commas. A layout of 41 entries is reported as Critical, "needs at
        // least 42".
        const int indexOfDocumentType = 41;

        if (entries <= indexOfDocumentType)
        {
            return new ReceiptingConfigurationEntry(
                "allocation.mun116",
                ConfigurationSeverity.Critical,
                "Receipt update parameter mun116 is not set up correctly",
                $"incparm mun116 has {entries} comma-separated entries; Promun's receipt update needs at least " +
                $"{indexOfDocumentType + 1}.",
                "Promun refuses to post with it (\"INCPARM mun116 not setup correctly\"). The bridge reads " +
                "what it can and posts anyway.",
                "Correct the mun116 parameter in Promun (mun900i).");
        }

        return new ReceiptingConfigurationEntry(
            "allocation.mun116",
            ConfigurationSeverity.Info,
            "Receipt update parameter mun116 present",
            $"incparm mun116 has {entries} entries.",
            null,
            null);
    }

    /// <summary>
    /// Returns null when no override is set. An unrecognised code is Critical, a code that parses
    /// to the site's rate source is Info, and any other valid code is a Warning naming both rate
    /// tables.
    /// </summary>
    private static ReceiptingConfigurationEntry? EvaluateRateSourceOverride(
        string? overrideCode,
        TillParameterProvenance site)
    {
        if (string.IsNullOrWhiteSpace(overrideCode))
        {
            return null;
        }

        // Trimmed and upper-cased, so " p" is checked and displayed as "P".
        var code = overrideCode.Trim().ToUpperInvariant();
        var siteText = $"the site's {site.Label} = {Display(site.EffectiveValue)} ({site.Describe()})";

        // Recognition is checked before parsing, so ParseRateSource below only sees codes already
        // accepted.
        if (!DebtorsCurrencyContext.IsRecognisedRateSourceCode(code))
        {
            return new ReceiptingConfigurationEntry(
                "currency.rate-source-override",
                ConfigurationSeverity.Critical,
                "Rate-source override is not a valid code",
                $"System.DebtorsRateSource is '{code}'; valid values are P, M and C ({siteText}).",
                "The bridge refuses every operation that needs the debtors currency — receipts, statements, " +
                "balances — until it is corrected.",
                "Clear System.DebtorsRateSource on admin › System so the bridge follows the site, or set it to " +
                "P, M or C.");
        }

        var source = DebtorsCurrencyContext.ParseRateSource(code);
        // Parsed sources are compared, not raw text, so any site value that parses to the same
        // source counts as agreeing.
        if (source == DebtorsCurrencyContext.ParseRateSource(site.EffectiveValue))
        {
            return new ReceiptingConfigurationEntry(
                "currency.rate-source-override",
                ConfigurationSeverity.Info,
                "Rate-source override agrees with the site",
                $"System.DebtorsRateSource = {code}; {siteText}.",
                null,
                ("The override changes nothing today. Clear it on admin › System so a later change in Promun is " +
                 "followed."));
        }

        return new ReceiptingConfigurationEntry(
            "currency.rate-source-override",
            ConfigurationSeverity.Warning,
            "Rate-source override disagrees with the site",
            $"System.DebtorsRateSource = {code} ({RateTable(source)}), but {siteText}, {RateTable(DebtorsCurrencyContext.ParseRateSource(site.EffectiveValue))}.",
            $"A foreign-currency receipt converts at the {RateTable(source)} rate through the bridge and at the " +
            $"{RateTable(DebtorsCurrencyContext.ParseRateSource(site.EffectiveValue))} rate at the counter: the same payment " +
            "lands in the debtors ledger as different amounts.",
            "Clear System.DebtorsRateSource on admin › System (or Promun:DebtorsRateSource in appsettings) so " +
            "the bridge follows the site, or change MUN535-RATESRC in Promun (mun900i) if " +
            "the site is what is wrong.");
    }

    /// <summary>
    /// DebtorsRateSource.Prorates maps to prorates. Any new enum member throws until it is added here.
    /// </summary>
    private static string RateTable(DebtorsRateSource source)
    {
        return source switch
        {
            DebtorsRateSource.Munrates => "munratess",
            DebtorsRateSource.Procur => "procur",
            DebtorsRateSource.Prorates => "prorates",
            _ => throw new System.ArgumentOutOfRangeException(nameof(source), source, null)
        };
    }

    /// <summary>
    /// Checks each usable configured caller's machine and operator against munmmf and munocf.
    /// Returns a null entry and an empty list when no caller is usable.
    /// </summary>
    private static (ReceiptingConfigurationEntry?, IReadOnlyList<CallerTillCheck>) EvaluateCallers(
        IReadOnlyList<ReceiptingCaller> configured,
        Probe<TillLookups?> probe)
    {
        // Callers whose machine number is 0 or less, or whose operator code is blank, are dropped;
        // they appear neither in the entry nor in the returned checks.
        var callers = configured
            .Where(c => c.MachineNumber > 0 && !string.IsNullOrWhiteSpace(c.OperatorCode))
            .ToList();

        // With nothing to check, no callers.tills entry is produced at all.
        if (callers.Count == 0)
        {
            return (null, System.Array.Empty<CallerTillCheck>());
        }

        TillLookups tills;
        // In C#, default is tried last, so a Read with a non-null value that is not empty on both
        // sides goes to present, and Failed goes to its own case. A read where both lists are
        // empty is treated as an unreadable one.
        switch (probe)
        {
            case Probe<TillLookups?>.Read { Value: { Machines.Count: 0, Operators.Count: 0 } }:
            case Probe<TillLookups?>.Read { Value: null }:
            default:
                return (new ReceiptingConfigurationEntry(
                        "callers.tills",
                        ConfigurationSeverity.Warning,
                        "Callers' tills could not be checked",
                        "munmmf and munocf came back empty, which means they could not be read.",
                        "A caller whose machine or operator does not exist fails on its first receipt.",
                        ConnectionsRemedy),
                    System.Array.Empty<CallerTillCheck>());

            case Probe<TillLookups?>.Read { Value: { } present }:
                tills = present;
                break;

            case Probe<TillLookups?>.Failed failed:
                return (new ReceiptingConfigurationEntry(
                        "callers.tills",
                        ConfigurationSeverity.Warning,
                        "Callers' tills could not be checked",
                        "Reading munmmf / munocf failed: " + failed.Error,
                        "A caller whose machine or operator does not exist fails on its first receipt.",
                        ConnectionsRemedy),
                    System.Array.Empty<CallerTillCheck>());
        }

        // Machine numbers are compared as invariant-culture text, so machine 12 is looked up as
        // "12"; operator codes are trimmed before lookup and before display.
        var checks = callers.Select(c =>
        {
            var operatorCode = c.OperatorCode.Trim();
            var machineMissing = !tills.Machines.Contains(
                c.MachineNumber.ToString(CultureInfo.InvariantCulture));
            var operatorMissing = !tills.Operators.Contains(operatorCode);

            // Two missing flags map onto four statuses; the discard arm only covers the case where
            // both are missing.
            CallerTillStatus status = (machineMissing, operatorMissing) switch
            {
                (false, false) => CallerTillStatus.Valid,
                (true, false) => CallerTillStatus.MachineMissing,
                (false, true) => CallerTillStatus.OperatorMissing,
                _ => CallerTillStatus.MachineAndOperatorMissing
            };

            // A blank caller name is shown as "(unnamed)"; other names are trimmed.
            return new CallerTillCheck(string.IsNullOrWhiteSpace(c.Name) ? "(unnamed)" : c.Name.Trim(),
                c.MachineNumber, operatorCode, status);
        }).ToList();

        // The full checks list goes into the report whether or not any caller is invalid; only the
        // invalid ones are described in the entry text.
        var invalid = checks.Where(c => !c.IsValid).ToList();
        if (invalid.Count == 0)
        {
            return (new ReceiptingConfigurationEntry(
                    "callers.tills",
                    ConfigurationSeverity.Info,
                    "Callers' tills exist in Promun",
                    $"{checks.Count} caller(s) post as machines and operators that exist in munmmf and munocf.",
                    null,
                    null),
                checks);
        }

        return (new ReceiptingConfigurationEntry(
                "callers.tills",
                ConfigurationSeverity.Warning,
                "Receipting callers post as tills Promun does not have",
                string.Join("; ", invalid.Select(DescribeInvalidCaller)) + ".",
                "Each of these applications fails on its first receipt, with an error about daily controls " +
                "rather than the missing till.",
                "In Promun set up the machine (mun130a, munmmf) and the operator (mun131a, munocf) before the " +
                "application creates receipts — or correct its entry in Promun:Receipting:Callers and restart " +
                "the service."),
            checks);
    }

    /// <summary>
    /// Turns one caller check into a clause for the Warning text. It also covers Valid, giving
    /// "name: valid", and throws on a status it does not know.
    /// </summary>
    internal static string DescribeInvalidCaller(CallerTillCheck caller)
    {
        return caller.Status switch
        {
            CallerTillStatus.MachineMissing => $"{caller.Name}: machine {caller.MachineNumber} is not in munmmf",
            CallerTillStatus.OperatorMissing => $"{caller.Name}: operator '{caller.OperatorCode}' is not in munocf",
            CallerTillStatus.MachineAndOperatorMissing =>
                $"{caller.Name}: machine {caller.MachineNumber} is not in munmmf and operator '{caller.OperatorCode}' is not in munocf",
            CallerTillStatus.Valid => caller.Name + ": valid",
            _ => throw new System.ArgumentOutOfRangeException(nameof(caller), caller.Status, null)
        };
    }

    /// <summary>
    /// Resolves one till parameter from incparm and records where the effective value came from
    /// (site row, legacy label or till default) together with the label of that source.
    /// </summary>
    internal static TillParameterProvenance ResolveTillParameter(
        PromunParameter parameter,
        IReadOnlyDictionary<string, string> parameters)
    {
        // A new snapshot is built from the dictionary's pairs on every call; Evaluate calls this
        // once per till-parameter definition.
        var resolved = PromunParameterResolver.Resolve(parameter,
            new IncparmSnapshot(parameters.Select(kv => (kv.Key, kv.Value))));

        // The resolver's source enum is mapped one-to-one onto the report's enum; a source value
        // not listed here throws.
        return new TillParameterProvenance(
            parameter.Label,
            resolved.Value,
            resolved.Source switch
            {
                ParameterValueSource.SiteRow => TillParameterSource.SiteRow,
                ParameterValueSource.LegacyLabel => TillParameterSource.LegacyLabel,
                ParameterValueSource.TillDefault => TillParameterSource.TillDefault,
                _ => throw new System.ArgumentOutOfRangeException(nameof(parameter), resolved.Source, null)
            },
            resolved.SourceLabel);
    }

    /// <summary>
    /// Produces one Info entry listing every till parameter as "label = value (provenance)", joined
    /// with "; "; an empty list gives a detail of just ".".
    /// </summary>
    private static ReceiptingConfigurationEntry DescribeTillParameters(
        IReadOnlyList<TillParameterProvenance> parameters)
    {
        return new ReceiptingConfigurationEntry(
            "till.parameters",
            ConfigurationSeverity.Info,
            "Till parameters",
            string.Join("; ", parameters.Select(p => $"{p.Label} = {Display(p.EffectiveValue)} ({p.Describe()})")) + ".",
            null,
            "These are the council's own settings, maintained in Promun (mun900i); the bridge reads them and " +
            "writes none.");
    }

    /// <summary>
    /// Only null or empty values are shown as "(blank)"; a value made of spaces is shown as it is.
    /// </summary>
    private static string Display(string value)
    {
        return string.IsNullOrEmpty(value) ? "(blank)" : value;
    }
}
