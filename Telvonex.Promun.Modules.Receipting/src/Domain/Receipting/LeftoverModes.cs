namespace Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;

/// <summary>
/// Leftover allocation modes used by the debtor allocation engine.
/// </summary>
internal static class LeftoverModes
{
    /// <summary>Keep any unrecoverable balance as a Cr master balance (default).</summary>
    public const string ResidualCredit = "R";

    /// <summary>Distribute an uncovered grid evenly across the account's open months.</summary>
    public const string SplitEvenly = "E";

    /// <summary>Keep topping-up the top-priority category.</summary>
    public const string TopPriorityBalance = "T";

    /// <summary>
    /// Trims and upper-cases the configured value; null, blank or unknown values fall back to
    /// ResidualCredit, so " e " maps to SplitEvenly.
    /// </summary>
    public static string Normalise(string? configured)
    {
        var mode = configured?.Trim().ToUpperInvariant();
        return mode is ResidualCredit or SplitEvenly or TopPriorityBalance ? mode! : ResidualCredit;
    }
}
