/*
 * Sorts an account's positive balance and interest amounts into four age buckets and pools every
 * zero or negative amount as a separate credit. Each balance record is matched to its type
 * definition by type number. That definition gives how many slots to read and the occurrence at
 * which aging starts. Records whose type is not defined are logged and skipped. Slots are read
 * from slotOffset onward, and Total is the sum of the four buckets with credit kept out of it.
 */
using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;
using Telvonex.Dalrofen.Modules.Debtors.Persistence;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.Debtors.Services;

/// <summary>
/// Age analysis calculator. Walks balance columns in order, tracks occurrence to
/// decide the "current" bucket, and increments subsequent buckets capped at 4.
/// </summary>
internal class AgeAnalysisCalculator : IAgeAnalysisCalculator
{
    private readonly ILogger<AgeAnalysisCalculator> _logger;
    private const int MaxBuckets = 4;

    public AgeAnalysisCalculator(ILogger<AgeAnalysisCalculator> logger)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public AgeAnalysis CalculateAgeAnalysis(
        List<BalanceRecord> balanceRecords,
        List<BalanceType> balanceTypes,
        string monthlyOrYearly = "Y",
        int slotOffset = 0)
    {
        // Index 0 is Current through index 3 for Days90; AddComponent writes to bucket minus one.
        var ageBuckets = new decimal[MaxBuckets];
        decimal creditPool = 0m;
        // Any value other than "Y", compared case-insensitively, is treated as monthly.
        var isYearly = string.Equals(monthlyOrYearly, "Y", StringComparison.OrdinalIgnoreCase);

        var typeLookup = new Dictionary<int, BalanceType>(balanceTypes.Count);
        foreach (var bt in balanceTypes)
        {
            // A later definition with the same type number overwrites an earlier one.
            typeLookup[bt.Type] = bt;
        }

        foreach (var balance in balanceRecords)
        {
            if (!typeLookup.TryGetValue(balance.Type, out var typeDef))
            {
                _logger.LogWarning("Balance type {Type} not found in type definitions", balance.Type);
                continue;
            }

            // Pre-compute the occurrence start and age limit so the per-slot
            // bucket logic doesn't need branching on balance type.
            var occurrenceStart = isYearly ? typeDef.ArrearOccurrence - 1 : 2;
            var ageLimit = typeDef.AgeLimit;

            // Reads at most AgeLimit slots and never past the end of Balances; offset 2, limit 6
            // and 5 balances give endIndex 5, so slots 2 to 4 are read.
            var endIndex = Math.Min(slotOffset + ageLimit, balance.Balances.Count);
            // Reset for each record so aging restarts per balance type.
            var currentBucket = 0;

            for (var i = slotOffset; i < endIndex; i++)
            {
                var arrearIndex = i - slotOffset + 1;
                // With occurrenceStart 2 (monthly, or yearly with ArrearOccurrence 3), arrear
                // indexes 1 to 5 land in buckets 1, 2, 3, 4, 4.
                if (arrearIndex < occurrenceStart)
                {
                    currentBucket = 1;
                }
                else
                {
                    currentBucket = Math.Min(currentBucket + 1, MaxBuckets);
                }

                AddComponent(balance.Balances[i], currentBucket, ageBuckets, ref creditPool);

                // Interest may be shorter than Balances; slots with no interest entry add only the
                // balance.
                if (i < balance.Interest.Count)
                {
                    AddComponent(balance.Interest[i], currentBucket, ageBuckets, ref creditPool);
                }
            }
        }

        decimal total = 0;
        for (var i = 0; i < MaxBuckets; i++)
        {
            total += ageBuckets[i];
        }

        // Days120 and Days120Plus are always zero here because only four buckets exist.
        return new AgeAnalysis
        {
            Current = ageBuckets[0],
            Days30 = ageBuckets[1],
            Days60 = ageBuckets[2],
            Days90 = ageBuckets[3],
            Days120 = 0,
            Days120Plus = 0,
            Total = total,
            Credit = creditPool
        };
    }

    /// <summary>
    /// bucket must be 1 to 4; zero values go to the credit pool, where they change nothing.
    /// </summary>
    private static void AddComponent(decimal value, int bucket, decimal[] ageBuckets, ref decimal creditPool)
    {
        if (value > 0m)
        {
            ageBuckets[bucket - 1] += value;
        }
        else
        {
            creditPool += value;
        }
    }
}
