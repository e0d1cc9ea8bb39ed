using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;

namespace Telvonex.Dalrofen.Modules.Receipting.Services.Configuration;

/// <summary>
/// Pure parser (no DB or file I/O) for the fixed-position allocation configuration blob.
///
/// Stored layout (comma-separated position-based entries, zero-indexed):
///   0–9   allocation strategy steps 1–10
///   10    residual credit balance type      (int, position-based)
///   11    debtor transaction type           (int, position-based)
///   12–19 unused slots
///   20–79 balance-type priority list        (60 int slots; 0/empty skipped)
/// </summary>
internal static class ReceiptAllocationConfigParser
{
    /// <summary>Field delimiter.</summary>
    private const char Delimiter = ',';

    /// <summary>Allocation strategy slots are the first 10 entries (0–9).</summary>
    private const int StrategyCount = 10;

    /// <summary>Single-value settings reserved positions.</summary>
    private const int ResidualCreditIndex     = 10;
    private const int DebtorTransactionTypeIndex = 11;

    /// <summary>60-slot balance-type priority list (0-based indices 20–79).</summary>
    private const int PriorityStartIndex = 20;
    private const int PriorityEndIndex   = 80;

    /// <summary>
    /// Minimum entries a record must carry to be considered plausible.
    /// </summary>
    public const int MinimumPlausibleEntries = 12;

    /// <summary>
    /// Parse a stored allocation configuration string into a typed blob.
    /// Always returns a result (total parse; never throws for bad data).
    /// </summary>
    /// <param name="incvalue">
    /// The raw stored payload. Strategy entries of <c>?</c> are ignored.
    /// Entry positions are fixed — see class doc.
    /// </param>
    /// <param name="looksMalformed">
    /// True when fewer than <see cref="MinimumPlausibleEntries"/> entries are present.
    /// </param>
    public static ReceiptAllocationConfig Parse(string incvalue, out bool looksMalformed)
    {
        var values = (incvalue ?? string.Empty).Split(Delimiter);
        // A null payload becomes one empty entry, so it parses to empty lists and zero settings
        // and is flagged malformed rather than throwing.
        looksMalformed = values.Length < MinimumPlausibleEntries;

        // === Allocation strategies (position 0–9): keep non-empty non-sentinel values ===
        var strategies = new List<string>();
        // The bound on values.Length allows fewer than 10 strategy entries without failing.
        for (var i = 0; i < StrategyCount && i < values.Length; i++)
        {
            var strategy = values[i].Trim();
            // Values are trimmed first, so " ? " and whitespace-only entries are skipped too.
            if (string.IsNullOrEmpty(strategy) || strategy == "?")
                continue;
            strategies.Add(strategy);
        }

        // === 60-slot balance-type priority list (20–79): skip 0/empty ===
        var priorityList = new List<int>();
        // Records shorter than 80 entries still parse; slots past the end are treated as absent,
        // and anything beyond 79 is ignored.
        for (var i = PriorityStartIndex; i < PriorityEndIndex && i < values.Length; i++)
        {
            // Negative ids are dropped along with 0, empty and non-numeric slots, and duplicates
            // are kept, so the list keeps stored order with gaps closed up.
            if (TryParseEntry(values, i, out var balanceTypeId) && balanceTypeId > 0)
            {
                priorityList.Add(balanceTypeId);
            }
        }

        return new ReceiptAllocationConfig
        {
            AllocationStrategies       = strategies,
            ResidualCreditBalanceType  = TryParseEntry(values, ResidualCreditIndex, out var residual)
                ? residual : 0,
            DebtorTransactionType      = TryParseEntry(values, DebtorTransactionTypeIndex, out var debtorType)
                ? debtorType : 0,
            BalanceTypePriority        = priorityList
        };
    }

    /// <summary>Try to interpret a single delimited value as an integer.</summary>
    private static bool TryParseEntry(string[] values, int index, out int value)
    {
        value = 0;
        // The bounds check runs before the parse, so a short record yields false with value 0 and
        // never indexes past the array; int.TryParse also leaves value at 0 on failure.
        return index < values.Length && int.TryParse(values[index].Trim(), out value);
    }
}
