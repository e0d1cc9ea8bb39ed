/*
 * Divides one receipt line's amount over a debtor account's balances. Each strategy decides which
 * balances receive money and how much each gets. BalanceSplit.Split then orders that money within
 * a single balance as interest first, then collection, then capital. PriorityList fills matching
 * balances one after another. Ratio first divides the whole amount in cents by configured weights
 * and then splits each share.
 */
using Telvonex.Dalrofen.Modules.Receipting.Persistence;
using Telvonex.Dalrofen.Shared.Configuration;

namespace Telvonex.Dalrofen.Modules.Receipting.Services.Posting.Allocation;

/// <summary>Shared by the strategies: pays interest, then collection, then capital of one balance;
/// an amount beyond what is owed stays on capital as a credit when overpay is true.</summary>
internal static class BalanceSplit
{
    /// <summary>
    /// Negative outstanding amounts count as zero. Example: interest 10, collection 5, capital 100
    /// and an amount of 50 gives 10, 5 and 35. With an amount of 200 it gives 10, 5 and 100 when
    /// overpay is false, leaving 85 unallocated, but 10, 5 and 185 when overpay is true.
    /// </summary>
    public static BalanceAllocation Split(DebtorBalance balance, decimal amount, bool overpay, string strategy)
    {
        var interest = Math.Min(amount, Math.Max(0m, balance.InterestOutstanding));
        var collection = Math.Min(amount - interest, Math.Max(0m, balance.CollectionOutstanding));
        var rest = amount - interest - collection;
        var capital = overpay ? rest : Math.Min(rest, Math.Max(0m, balance.CapitalOutstanding));
        return new BalanceAllocation
        {
            BalanceType = balance.BalanceType.ToString(System.Globalization.CultureInfo.InvariantCulture),
            InterestAmount = interest,
            CollectionFeeAmount = collection,
            CapitalAmount = capital,
            Strategy = strategy
        };
    }
}

/// <summary>The line pays the balances whose receipt code is the line's income code, in balance-type order.</summary>
internal sealed class PriorityListAllocationStrategy : IAllocationStrategy
{
    public string Name => "PriorityList";

    public Task<List<BalanceAllocation>> AllocateAsync(decimal accountNumber, decimal lineAmount, string incomeCode,
        IReadOnlyList<DebtorBalance> balances, CancellationToken cancellationToken)
    {
        // Codes match after trimming, ignoring case. Targets keep the order of the list passed in,
        // and no match gives an empty list.
        var targets = balances.Where(b => string.Equals(b.ReceiptCode.Trim(), incomeCode.Trim(), StringComparison.OrdinalIgnoreCase)).ToList();
        var result = new List<BalanceAllocation>();
        var remaining = lineAmount;
        for (var i = 0; i < targets.Count && remaining != 0m; i++)
        {
            // Only the last target may take more than it owes. Example: a line of 150 over targets
            // owing 100 and 20 in capital gives 100 to the first and 50 to the second, of which 30
            // is a credit.
            var allocation = BalanceSplit.Split(targets[i], remaining, overpay: i == targets.Count - 1, Name);
            // A balance that owes nothing yields no allocation row, and the loop ends once the
            // whole amount is placed.
            if (allocation.TotalAmount == 0m) continue;
            result.Add(allocation);
            remaining -= allocation.TotalAmount;
        }
        return Task.FromResult(result);
    }
}

/// <summary>The line is shared over all owing balances by the configured balance-type weights (largest remainder, in cents).</summary>
internal sealed class RatioAllocationStrategy : IAllocationStrategy
{
    private readonly IDatabaseConfigurationService _configuration;

    public RatioAllocationStrategy(IDatabaseConfigurationService configuration) => _configuration = configuration;

    public string Name => "Ratio";

    public async Task<List<BalanceAllocation>> AllocateAsync(decimal accountNumber, decimal lineAmount, string incomeCode,
        IReadOnlyList<DebtorBalance> balances, CancellationToken cancellationToken)
    {
        var config = await _configuration.GetConfigurationAsync<RatioAllocationConfig>("Allocation", cancellationToken);
        // Only owing balances share the line, and their balance types must be distinct or
        // ToDictionary throws. A type with no configured weight gets weight 0.
        var owing = balances.Where(b => b.TotalOutstanding > 0m).ToList();
        var weights = owing.ToDictionary(
            b => b.BalanceType.ToString(System.Globalization.CultureInfo.InvariantCulture),
            b => config.BalanceTypeWeights.TryGetValue(b.BalanceType.ToString(System.Globalization.CultureInfo.InvariantCulture), out var w) ? w : 0);
        // The line is converted to whole cents, rounded half away from zero (12.345 becomes 1235),
        // and shared out, then each share goes back to currency units. Every share may overpay, so
        // any part above what a balance owes stays on its capital.
        var shares = LargestRemainderMethod.Distribute((int)Math.Round(lineAmount * 100m, MidpointRounding.AwayFromZero), weights);
        return owing
            .Select(b => BalanceSplit.Split(b, shares[b.BalanceType.ToString(System.Globalization.CultureInfo.InvariantCulture)] / 100m, overpay: true, Name))
            .Where(a => a.TotalAmount != 0m)
            .ToList();
    }
}
