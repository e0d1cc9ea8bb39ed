namespace Telvonex.Dalrofen.Dba.Schema.Parameters;

/// <summary>
/// A Promun site parameter kept in inc <c>incparm</c> (<c>inclabel</c> / <c>incvalue</c>), with the
/// value the till uses when the site has no row, and the older labels it was once kept under.
/// A parameter with a blank default is a presence flag: off unless the site sets it.
/// </summary>
public sealed record PromunParameter(string Label, string Default, string Description, IReadOnlyList<string> LegacyLabels)
{
    public bool IsSeedable => Default.Length > 0;
}

/// <summary>The parameters the bridge reads from incparm.</summary>
public static class PromunParameterCatalog
{
    public static IReadOnlyList<PromunParameter> All { get; } =
    [
        new("MUN535-RATESRC", "P", "Debtors exchange-rate table: P = prorates, M = munratess, C = procur.", []),
        new("MUN535-ZZRESID", "R",
            "What auto-allocation does with an amount left over: R = keep as a credit balance, E = split evenly over the open months, T = top up the top-priority balance.", []),
        new("MUN535-ZZWARNCONS", "", "Consumer types for which lump-sum receipts are refused (blank: none).", []),
        new("MULTICUR", "Y", "Whether receipts may be tendered in a currency other than the base (N refuses them).", []),
    ];

    public static PromunParameter Get(string label) =>
        All.FirstOrDefault(p => string.Equals(p.Label, label, StringComparison.OrdinalIgnoreCase))
        ?? throw new KeyNotFoundException($"'{label}' is not a known Promun parameter.");
}

/// <summary>The incparm rows as read: label → value; labels compare case-insensitively, padding trimmed.</summary>
public sealed class IncparmSnapshot
{
    private readonly Dictionary<string, string> _rows = new(StringComparer.OrdinalIgnoreCase);

    public IncparmSnapshot(IEnumerable<(string Label, string Value)> rows)
    {
        foreach (var (label, value) in rows)
        {
            if (!string.IsNullOrWhiteSpace(label)) _rows[label.Trim()] = (value ?? string.Empty).Trim();
        }
    }

    public bool TryGet(string label, out string value) => _rows.TryGetValue(label, out value!);
}

public enum ParameterValueSource
{
    SiteRow,
    LegacyLabel,
    TillDefault
}

/// <summary>The value the till uses, where it came from, and the label it was read under (null for the till default).</summary>
public sealed record ResolvedParameter(string Value, ParameterValueSource Source, string? SourceLabel);

public enum ParameterSeedAction
{
    UpToDate,
    PresentBlank,
    RenameOldLabel,
    SeedDefault,
    SeedPresenceFlagOff
}

public sealed record ParameterSeedLine(PromunParameter Parameter, ResolvedParameter Resolved, ParameterSeedAction Action)
{
    /// <summary>Whether a seeding run writes a row for this parameter.</summary>
    public bool WouldWrite => Action is ParameterSeedAction.RenameOldLabel or ParameterSeedAction.SeedDefault or ParameterSeedAction.SeedPresenceFlagOff;
}

public sealed record PromunParameterAudit(IReadOnlyList<ParameterSeedLine> Lines)
{
    public IReadOnlyList<ParameterSeedLine> ToSeed => Lines.Where(l => l.WouldWrite).ToList();
    public bool NeedsSeeding => Lines.Any(l => l.WouldWrite);
}

/// <summary>Resolves parameters the way the till does: the site row, else a legacy label, else the till default.</summary>
public static class PromunParameterResolver
{
    public static ResolvedParameter Resolve(PromunParameter parameter, IncparmSnapshot snapshot)
    {
        if (snapshot.TryGet(parameter.Label, out var value))
            return new ResolvedParameter(value, ParameterValueSource.SiteRow, parameter.Label);

        foreach (var legacy in parameter.LegacyLabels)
        {
            if (snapshot.TryGet(legacy, out var old))
                return new ResolvedParameter(old, ParameterValueSource.LegacyLabel, legacy);
        }

        return new ResolvedParameter(parameter.Default, ParameterValueSource.TillDefault, null);
    }

    /// <summary>Every catalog parameter with its resolved value and what a seeding run would do about it.</summary>
    public static PromunParameterAudit Audit(IncparmSnapshot snapshot) => new(PromunParameterCatalog.All.Select(p =>
    {
        var resolved = Resolve(p, snapshot);
        var action = resolved.Source switch
        {
            ParameterValueSource.SiteRow => resolved.Value.Length > 0 ? ParameterSeedAction.UpToDate : ParameterSeedAction.PresentBlank,
            ParameterValueSource.LegacyLabel => ParameterSeedAction.RenameOldLabel,
            _ => p.IsSeedable ? ParameterSeedAction.SeedDefault : ParameterSeedAction.SeedPresenceFlagOff
        };
        return new ParameterSeedLine(p, resolved, action);
    }).ToList());
}
