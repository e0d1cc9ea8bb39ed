namespace Telvonex.Dalrofen.Modules.Receipting.Services.Posting.Allocation;

internal static class
    LargestRemainderMethod
{
    /// <summary>
    /// Distributes <paramref name="totalCents"/> across named weights using integer floor
    /// division followed by 1-cent remainder passes in descending (remainder, weight) order,
    /// with full ties broken by key in ordinal order.
    /// Behaviour is defined for zero total weight: every share is 0.
    /// </summary>
    public static Dictionary<string, int> Distribute(
        int totalCents,
        IReadOnlyDictionary<string, int> weights)
    {
        if (weights.Count == 0)
            return new Dictionary<string, int>();

        var weightSum = weights.Values.Sum();
        // A zero or negative weight sum returns all-zero shares and drops the total instead of
        // dividing by zero.
        if (weightSum <= 0)
            return weights.ToDictionary(kv => kv.Key, _ => 0);

        var shares = new Dictionary<string, int>(weights.Count);
        var remainders = new Dictionary<string, long>(weights.Count);

        foreach (var (key, weight) in weights)
        {
            // The product is computed in long so that cents times weight cannot overflow int.
            var scaled = (long)totalCents * weight;
            shares[key] = (int)(scaled / weightSum);
            remainders[key] = scaled % weightSum;
        }

        // Floor division leaves at most one missing cent per key; e.g. 100 cents over weights
        // 1,1,1 gives 33 each and a remainder of 1.
        var remainder = totalCents - shares.Values.Sum();

        if (remainder > 0)
        {
            // Largest remainder first, then larger weight, then ordinal key order, so the same
            // input always yields the same split.
            var ordered = remainders
                .OrderByDescending(r => r.Value)
                .ThenByDescending(r => weights[r.Key])
                .ThenBy(r => r.Key, StringComparer.Ordinal)
                .ToList();

            for (var i = 0; i < remainder && i < ordered.Count; i++)
                shares[ordered[i].Key]++;
        }

        return shares;
    }
}
