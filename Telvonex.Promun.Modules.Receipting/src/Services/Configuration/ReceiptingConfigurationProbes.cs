namespace Telvonex.Dalrofen.Modules.Receipting.Services.Configuration;

/// <summary>
/// A probe's result: <see cref="Read"/> with the value read, or <see cref="Failed"/> with
/// the error describing why the read failed.
/// </summary>
internal abstract record Probe<T>
{
    /// <summary>
    /// A private constructor means only the nested Read and Failed records can derive, so a switch
    /// over those two cases covers every probe.
    /// </summary>
    private Probe()
    {
    }

    public sealed record Read(T Value) : Probe<T>;

    public sealed record Failed(string Error) : Probe<T>;
}

internal static class Probe
{
    /// <summary>
    /// Wraps a successful read. T is inferred from the argument, so callers need not name the
    /// nested type.
    /// </summary>
    public static Probe<T> Of<T>(T value) => new Probe<T>.Read(value);

    public static Probe<T> Fail<T>(string error) => new Probe<T>.Failed(error);
}

internal sealed record GeneralLedgerInterfaceRow(bool Enabled, bool Online);

/// <summary>An income code and the currency of its bank.</summary>
internal sealed record IncomeCodeBank(string IncomeCode, string Currency);

/// <summary>The bank side of the probe: the till's own income codes, and the mapping from income code to bank.</summary>
internal sealed record BankMappingFacts(
    IReadOnlyList<string> IncomeCodes,
    IReadOnlyList<IncomeCodeBank> Mappings);

/// <summary>
/// The machine and operator codes known to the tills.
/// </summary>
internal sealed record TillLookups(IReadOnlySet<string>? Machines, IReadOnlySet<string>? Operators);

/// <summary>
/// The receipting parameter labels, each with every legacy label it was carried under.
/// </summary>
internal static class ReceiptingParameterLabels
{
    public const string Mun116 = "mun116";

    /// <summary>
    /// Minimum entry count for the mun116 parameter.
    /// </summary>
    public const int Mun116MinimumEntries = 42;
    public const string LeftoverMode = "MUN535-ZZRESID";
    public const string LumpSumWarnConsumerTypes = "MUN535-ZZWARNCONS";

    /// <summary>
    /// The list is rebuilt on each access. Blank labels are dropped and duplicates are removed
    /// ignoring case, so a legacy label that differs from a current one only by case appears once.
    /// </summary>
    public static IReadOnlyList<string> All => new[]
    {
        Mun116, "MULTICUR"
    }
    .Concat(TillParameters.SelectMany(p => new[] { p.Label }.Concat(p.LegacyLabels)))
    .Where(l => !string.IsNullOrWhiteSpace(l))
    .Distinct(StringComparer.OrdinalIgnoreCase)
    .ToList();

    /// <summary>
    /// The parameters the till reads go through. Source of <see cref="All"/> above.
    /// </summary>
    public static IReadOnlyList<global::Telvonex.Dalrofen.Dba.Schema.Parameters.PromunParameter> TillParameters { get; } =
    [
        global::Telvonex.Dalrofen.Dba.Schema.Parameters.PromunParameterCatalog.Get("MUN535-RATESRC"),
        global::Telvonex.Dalrofen.Dba.Schema.Parameters.PromunParameterCatalog.Get(LeftoverMode),
        global::Telvonex.Dalrofen.Dba.Schema.Parameters.PromunParameterCatalog.Get(LumpSumWarnConsumerTypes)
    ];
}
