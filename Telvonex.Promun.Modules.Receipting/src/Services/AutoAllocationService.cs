using System.Globalization;
using Microsoft.Extensions.Logging;
using Telvonex.Dalrofen.Contracts.Exceptions;
using Telvonex.Dalrofen.Modules.Receipting.Configuration;
using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;
using Telvonex.Dalrofen.Modules.Receipting.Persistence;
using Telvonex.Dalrofen.Shared.Models.Finance;

namespace Telvonex.Dalrofen.Modules.Receipting.Services;

/// <summary>
/// Implementation of auto-allocation service for consumer accounts.
/// Turns lump-sum receipt lines into allocations per income code based on outstanding balance types.
/// </summary>
internal class AutoAllocationService : IAutoAllocationService
{
    private readonly IIncomeRepository _incomeRepository;
    private readonly IBusinessRulesService _businessRules;
    private readonly IFinancialCalculationService _calculationService;
    private readonly ILogger<AutoAllocationService> _logger;

    /// <summary>
    /// The income code sent on a lump-sum line, meaning "please auto-allocate this payment".
    /// It is a sentinel, not a real income code, and is replaced before the receipt is built.
    /// </summary>
    internal const string AutoAllocationPlaceholder = "ZZ";

    /// <summary>
    /// True when an income code carries no real value and must be resolved by auto-allocation.
    /// Null and blank are the legacy markers; "ZZ" is the placeholder.
    /// </summary>
    internal static bool IsUnresolvedIncomeCode(string? incomeCode) =>
        string.IsNullOrWhiteSpace(incomeCode) || incomeCode.Equals(AutoAllocationPlaceholder, StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// Initializes a new instance of the AutoAllocationService class
    /// </summary>
    /// <param name="incomeRepository">Repository for income query operations</param>
    /// <param name="businessRules">Service for managing business rules and configuration</param>
    /// <param name="calculationService">Service for financial calculations</param>
    /// <param name="logger">Logger instance for tracking operations</param>
    /// <exception cref="ArgumentNullException">Thrown when any required parameter is null</exception>
    public AutoAllocationService(
        IIncomeRepository incomeRepository,
        IBusinessRulesService businessRules,
        IFinancialCalculationService calculationService,
        ILogger<AutoAllocationService> logger)
    {
        _incomeRepository = incomeRepository ?? throw new ArgumentNullException(nameof(incomeRepository));
        _businessRules = businessRules ?? throw new ArgumentNullException(nameof(businessRules));
        _calculationService = calculationService ?? throw new ArgumentNullException(nameof(calculationService));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// Processes auto-allocation for a receipt by converting lines with an unresolved income code into detailed allocations.
    /// </summary>
    /// <param name="receipt">The receipt containing potential auto-allocation lines</param>
    /// <param name="cancellationToken">Token to cancel the operation</param>
    /// <returns>The receipt with auto-allocations converted to specific income code allocations</returns>
    public async Task<Receipt> ProcessAutoAllocationAsync(Receipt receipt, CancellationToken cancellationToken = default)
    {
        _logger.LogDebug("Processing auto-allocation for receipt with {LineCount} lines", receipt.Lines.Count);

        var processedLines = new List<ReceiptLine>();
        // Regular lines keep their own sequence numbers, so allocated lines skip those numbers.
        var reservedSequences = receipt.Lines.Where(l => !IsAutoAllocation(l)).Select(l => l.SequenceNumber).ToHashSet();
        var nextSequence = 0;

        foreach (var line in receipt.Lines)
        {
            // An unresolved income code marks this line for auto-allocation.
            if (IsAutoAllocation(line))
            {
                _logger.LogDebug("Processing auto-allocation for line with income code: {IncomeCode}", line.IncomeCode);

                // This is a lump-sum line - needs auto-allocation
                var autoAllocation = CreateAutoAllocationFromLine(line);

                List<ConsumerAllocation> allocations;
                // The method name is compared case-insensitively. Any value other than "Ratio",
                // including an empty one, falls through to the priority list.
                if (_businessRules.AutoAllocationMethod.Equals("Ratio", StringComparison.OrdinalIgnoreCase))
                {
                    allocations = await AllocateByRatioAsync(autoAllocation, cancellationToken);
                }
                else
                {
                    allocations = await AllocateByPriorityListAsync(autoAllocation, cancellationToken);
                }

                // The tender currency amount of the source line is apportioned across the
                // allocated lines so that they add up to what was paid.
                var tender = SplitTender(line, allocations);
                // The tender array lines up with the allocations list by index. Both must keep the
                // same order and count.
                for (var i = 0; i < allocations.Count; i++)
                {
                    var allocation = allocations[i];
                    // This throws if the allocation still has a blank or "ZZ" code. That happens
                    // when there was no priority config, or with ratio allocation, which passes
                    // the unresolved code straight through.
                    var incomeCode = ResolveAllocatedIncomeCode(allocation, line);
                    do { nextSequence++; } while (reservedSequences.Contains(nextSequence));

                    var allocatedLine = new ReceiptLine
                    {
                        SequenceNumber = nextSequence,
                        IncomeCode = incomeCode,
                        IncomeType = IncomeType.Consumer, // Always consumer for auto-allocation
                        AccountNumber = allocation.AccountNumber.ToString(),
                        Amount = allocation.Amount,
                        CurrencyCode = line.CurrencyCode,
                        ExchangeRate = line.ExchangeRate,
                        CurrencyAmount = tender[i],
                        VATAmount = await CalculateLineVatAsync(incomeCode, allocation.Amount, cancellationToken),
                        Description = $"Auto-allocated: {allocation.LineDescription}"
                    };

                    processedLines.Add(allocatedLine);
                }
            }
            else
            {
                // Regular line - keep as-is
                processedLines.Add(line);
            }
        }

        // A with-expression copies the receipt. Only Lines is replaced, so the receipt passed in
        // keeps its original Lines.
        var processedReceipt = receipt with { Lines = processedLines };

        _logger.LogInformation(
            "Auto-allocation processing completed. {OriginalLines} lines became {ProcessedLines} lines",
            receipt.Lines.Count, processedLines.Count);

        return processedReceipt;
    }

    /// <summary>
    /// Allocates payment using priority-based balance type ordering
    /// </summary>
    /// <param name="autoAllocation">The auto-allocation request</param>
    /// <param name="cancellationToken">Token to cancel the operation</param>
    /// <returns>List of consumer allocations across multiple income codes</returns>
    public async Task<List<ConsumerAllocation>> AllocateByPriorityListAsync(
        AutoAllocation autoAllocation,
        CancellationToken cancellationToken = default)
    {
        _logger.LogDebug("Allocating {Amount} by priority list for account {AccountNumber}",
            autoAllocation.Amount, autoAllocation.AccountNumber);

        var allocations = new List<ConsumerAllocation>();
        var remainingAmount = autoAllocation.Amount;

        // 1. Get priority order from configuration
        var config = await _incomeRepository.GetAutoAllocationConfigAsync(cancellationToken);
        // With no priority order configured, the blocked consumer type check is never reached. The
        // whole amount goes on one line under the line's own income code. That code is still
        // unresolved, so it is refused later when the income code is resolved.
        if (config.PriorityOrder.Length == 0)
        {
            _logger.LogWarning("No priority order configured - falling back to single allocation");
            allocations.Add(new ConsumerAllocation
            {
                AccountNumber = autoAllocation.AccountNumber,
                Amount = autoAllocation.Amount,
                IncomeCode = autoAllocation.IncomeCode,
                LineDescription = $"no priority config: {autoAllocation.LineDescription}"
            });
            return allocations;
        }

        // Refuse the lump sum for a blocked consumer type, with a message that names the fix.
        await GuardLumpSumConsumerTypeAsync(autoAllocation, config, cancellationToken);

        // 2. Get outstanding balances for this account
        var consumerBalances = await _incomeRepository.GetConsumerBalancesAsync(
            autoAllocation.AccountNumber, cancellationToken);

        _logger.LogDebug("Found {BalanceCount} outstanding balance types for account {AccountNumber}",
            consumerBalances.Count, autoAllocation.AccountNumber);

        // 3. Allocate according to priority configuration
        foreach (var balanceType in config.PriorityOrder)
        {
            // Once the payment has been used up, any later priority types get no line at all.
            if (remainingAmount <= 0)
                break;

            // Only the first balance of a given type is used. The priority order decides the
            // sequence, not the order of the balances.
            var balance = consumerBalances.FirstOrDefault(b => b.BalanceType == balanceType);
            if (balance != null)
            {
                var outstanding = balance.TotalOutstanding;
                if (outstanding > 0) // Only allocate if there's actually something to pay for this balance type
                {
                    // Allocate the lesser of what's remaining to allocate vs what's outstanding for this balance type
                    var allocationAmount = Math.Min(remainingAmount, balance.TotalOutstanding);

                    allocations.Add(new ConsumerAllocation
                    {
                        AccountNumber = autoAllocation.AccountNumber,
                        Amount = allocationAmount,
                        IncomeCode = balance.ReceiptCode, // Use exact mapping from municf via muntyp.rcpt-code
                        LineDescription = $"balance type {balanceType}"
                    });

                    remainingAmount -= allocationAmount;
                    _logger.LogDebug("Allocated {Amount} to balance type {BalanceType}, remaining: {Remaining}",
                        allocationAmount, balanceType, remainingAmount);
                }
            }
        }

        // 4. Handle leftover amount per the configured LeftoverHandlingMethod
        if (remainingAmount > 0)
        {
            allocations = ApplyLeftover(allocations, remainingAmount, config, consumerBalances, autoAllocation);
        }

        _logger.LogInformation(
            "Auto-allocation completed: {AllocationCount} allocations created for {TotalAmount}",
            allocations.Count, autoAllocation.Amount);

        return allocations;
    }

    /// <summary>
    /// Refuses a lump-sum receipt for an account whose consumer type is blocked (typically
    /// non-domestic). The balance type would receipt it under the domestic income code and the
    /// VAT would not be declared. The rejection message names the fix: the consumer has to be
    /// receipted by its individual income codes instead.
    /// </summary>
    /// <exception cref="ReceiptValidationException">
    /// The account's consumer type is on the blocked list.
    /// </exception>
    private async Task GuardLumpSumConsumerTypeAsync(
        AutoAllocation autoAllocation,
        AutoAllocationConfig config,
        CancellationToken cancellationToken)
    {
        // An empty blocked list turns the check off without a repository call.
        if (config.LumpSumBlockedConsumerTypes.Length == 0)
            return;

        var (type, description) = await _incomeRepository.GetConsumerTypeAsync(
            autoAllocation.AccountNumber, cancellationToken);

        // An account with no consumer type is let through, never blocked.
        if (type is null || !config.LumpSumBlockedConsumerTypes.Contains((int)type))
            return;

        // When the type has no description, the message calls the account non-domestic.
        var name = string.IsNullOrWhiteSpace(description) ? "non-domestic" : description.Trim();

        _logger.LogWarning(
            "Lump sum refused for account {Account}: consumer type {Type} ({Description}) is blocked by MUN535-ZZWARNCONS",
            autoAllocation.AccountNumber, type, name);

        throw new ReceiptValidationException(
            $"Account {autoAllocation.AccountNumber} is a {name} account, which cannot be receipted by lump sum: " +
            "the balance type would receipt it under the domestic income code and the VAT would not be declared. " +
            "Send the income codes individually instead.");
    }

    /// <summary>
    /// Applies the configured leftover-handling method to the unallocated remainder and
    /// returns the final allocation list:
    /// - SplitEvenly (E): the remainder is spread across all allocated lines
    ///   (2dp, remainder to the final line).
    /// - ResidualCredit (R): the remainder goes to the configured residual credit income code.
    /// - TopPriorityBalance (T): the remainder goes to the income code of the first priority
    ///   balance type the account has.
    ///
    /// If the configured method cannot apply, the split falls back to residual credit and
    /// residual credit falls back to splitting. Only when neither option has what it needs
    /// is the payment refused, with a message naming the MUN931/MUN904 setting that fixes it.
    /// </summary>
    /// <exception cref="ReceiptValidationException">
    /// The leftover has nowhere to go and every fallback has already failed.
    /// </exception>
    private List<ConsumerAllocation> ApplyLeftover(
        List<ConsumerAllocation> allocations,
        decimal leftover,
        AutoAllocationConfig config,
        List<ConsumerBalance> consumerBalances,
        AutoAllocation autoAllocation)
    {
        var method = LeftoverModes.Normalise(config.LeftoverMode);

        var residualTypeResolves = consumerBalances.Any(b => b.BalanceType == config.ResidualCreditBalanceType);
        // Residual credit is changed to a split only when this account has no balance of the
        // residual credit type and there are lines to split over. With no lines it stays residual
        // credit, and the income code check further down decides the outcome.
        if (method == LeftoverModes.ResidualCredit && !residualTypeResolves && allocations.Count > 0)
            method = LeftoverModes.SplitEvenly;

        // A split needs at least one allocated line to add to. This step also prevents the
        // division by zero in the share calculation.
        if (method == LeftoverModes.SplitEvenly && allocations.Count == 0)
            method = LeftoverModes.ResidualCredit;

        var targetCode = string.Empty;
        if (method == LeftoverModes.TopPriorityBalance)
        {
            // The blank balance type is skipped. The first priority type the account actually
            // holds wins, whether or not it had anything outstanding. A blank or missing receipt
            // code for it turns into the empty string.
            targetCode = config.PriorityOrder
                .Where(t => t != AutoAllocationConfig.BlankBalanceType)
                .Select(t => consumerBalances.FirstOrDefault(b => b.BalanceType == t))
                .FirstOrDefault(b => b != null)?.ReceiptCode?.Trim() ?? string.Empty;

            if (targetCode.Length == 0)
                method = LeftoverModes.ResidualCredit;
        }

        if (method == LeftoverModes.ResidualCredit && config.ResidualCreditIncomeCode.Length > 0)
            targetCode = config.ResidualCreditIncomeCode;

        // This point is reached with no target code when the top-priority lookup failed, or when
        // residual credit has no income code configured. Splitting is the last fallback. The
        // payment is refused only when there are no lines to split over either.
        if (method != LeftoverModes.SplitEvenly && targetCode.Length == 0)
        {
            if (allocations.Count > 0)
            {
                method = LeftoverModes.SplitEvenly;
            }
            else
            {
                throw new ReceiptValidationException(
                    $"No residual credit income code is set up, and account {autoAllocation.AccountNumber} " +
                    "has no balances to allocate to, so the payment cannot be receipted. Set the Residual Credit Type on MUN931 and its receipt code on MUN904, then retry.");
            }
        }

        if (method == LeftoverModes.SplitEvenly)
        {
            // Each line gets the leftover divided by the line count, cut down to 2dp, never
            // rounded up, so the shares can't add up to more than the leftover. For example, 10.00
            // over 3 lines gives 3.33 each.
            var share = Math.Truncate(leftover / allocations.Count * 100m) / 100m;
            var remaining = leftover;
            var result = new List<ConsumerAllocation>(allocations.Count);

            for (var i = 0; i < allocations.Count; i++)
            {
                // The final line takes whatever is still left rather than the share, so the lines
                // add up to the leftover exactly. In the 10.00 over 3 example, the last line gets
                // 3.34.
                var addition = i == allocations.Count - 1 ? remaining : share;
                result.Add(allocations[i] with { Amount = allocations[i].Amount + addition });
                remaining -= addition;
            }

            _logger.LogDebug("Leftover {Leftover} split evenly across {Count} line(s)", leftover, allocations.Count);
            return result;
        }

        _logger.LogDebug("Leftover {Leftover} placed on income code {Code} (mode {Mode})",
            leftover, targetCode, method);

        // The leftover line is added to the end of the list that was passed in, after the priority
        // lines.
        allocations.Add(new ConsumerAllocation
        {
            AccountNumber = autoAllocation.AccountNumber,
            Amount = leftover,
            IncomeCode = targetCode,
            LineDescription = method == LeftoverModes.TopPriorityBalance
                ? $"top-priority balance {FormatAmount(leftover)}"
                : $"residual credit {FormatAmount(leftover)}"
        });

        return allocations;
    }

    /// <summary>
    /// Allocates payment by ratio; currently the whole amount goes to a single allocation
    /// </summary>
    /// <param name="autoAllocation">The auto-allocation request</param>
    /// <param name="cancellationToken">Token to cancel the operation</param>
    /// <returns>List holding a single consumer allocation</returns>
    public async Task<List<ConsumerAllocation>> AllocateByRatioAsync(
        AutoAllocation autoAllocation,
        CancellationToken cancellationToken = default)
    {
        _logger.LogDebug("Allocating {Amount} by ratio for account {AccountNumber}",
            autoAllocation.Amount, autoAllocation.AccountNumber);

        var allocations = new List<ConsumerAllocation>();

        allocations.Add(new ConsumerAllocation
        {
            AccountNumber = autoAllocation.AccountNumber,
            Amount = autoAllocation.Amount,
            IncomeCode = autoAllocation.IncomeCode,
            LineDescription = "ratio: " + autoAllocation.LineDescription
        });

        // This adds no asynchronous work. It only lets the method keep its async signature.
        await Task.CompletedTask;

        return allocations;
    }

    /// <summary>
    /// Resolves the income code sent to Dalrofen for one allocated line.
    ///
    /// An allocation whose income code is blank or the "ZZ" placeholder was left unresolved by
    /// auto-allocation. Such a line is refused rather than posted with a code that is not real.
    /// </summary>
    private static string ResolveAllocatedIncomeCode(ConsumerAllocation allocation, ReceiptLine line)
    {
        // The null-forgiving operator is safe at this point, because IsUnresolvedIncomeCode
        // returns true for null.
        if (!IsUnresolvedIncomeCode(allocation.IncomeCode))
            return allocation.IncomeCode!;

        throw new ReceiptValidationException(
            $"Auto-allocation could not resolve an income code for account {allocation.AccountNumber} " +
            $"(line amount {line.Amount:0.00}). Check that inccof.mun-bmf-ord lists the account's " +
            "balance types (MUN931) and that each type's muntyp.rcpt-code names a municf code (MUN904/MUN910).");
    }

    /// <summary>
    /// Calculates the VAT amount for one allocated line from the income code's own municf rate.
    /// An income code without a municf record is refused, since its VAT rate is unknown.
    /// </summary>
    private async Task<decimal> CalculateLineVatAsync(string incomeCode, decimal amount, CancellationToken cancellationToken)
    {
        // A null rate means there is no municf record. A rate of zero is a real rate and is used
        // as it is.
        var percentage = await _incomeRepository.GetVatPercentageForIncomeCodeAsync(incomeCode, cancellationToken)
            ?? throw new ReceiptValidationException(
                $"Income code '{incomeCode}' resolved by auto-allocation has no municf record, so its VAT rate is unknown. " +
                "Check muntyp.rcpt-code (MUN904) against the income code masterfile (MUN910).");

        return _calculationService.CalculateVAT(amount, percentage);
    }

    private static bool IsAutoAllocation(ReceiptLine line)
    {
        return IsUnresolvedIncomeCode(line.IncomeCode);
    }

    private static string FormatAmount(decimal amount)
        => amount.ToString("0.00", CultureInfo.InvariantCulture);

    /// <summary>
    /// Apportions the source line's tender across its allocated lines, so the currency
    /// amounts sum to what the caller actually paid.
    ///
    /// Apportionment is pro rata on the functional amounts. When the allocations add up to
    /// the source amount, the last line absorbs the rounding so the currency amounts balance
    /// exactly.
    /// </summary>
    internal static decimal[] SplitTender(ReceiptLine source, IReadOnlyList<ConsumerAllocation> allocations)
    {
        var result = new decimal[allocations.Count];
        // With no allocations, or a source amount or currency amount of zero or less, every
        // currency amount stays 0. The zero source amount check also prevents the division below.
        if (allocations.Count == 0 || source.Amount <= 0 || source.CurrencyAmount <= 0)
            return result;

        // The last line is allowed to absorb the rounding only when the allocations add up to the
        // source amount exactly. Otherwise every line is rounded pro rata on its own, and the
        // currency amounts may not add up to the tender.
        var exact = allocations.Sum(a => a.Amount) == source.Amount;

        var accumulated = 0m;
        for (var i = 0; i < allocations.Count; i++)
        {
            var isLast = i == allocations.Count - 1;
            // Here is a worked case. Tender is 100.00, the source amount is 300, and the
            // allocations are 100 and 200. The lines get 33.33 and 66.67, and the last one is
            // 100.00 minus 33.33.
            result[i] = (exact && isLast)
                ? source.CurrencyAmount - accumulated
                : Math.Round(source.CurrencyAmount * allocations[i].Amount / source.Amount,
                    2, MidpointRounding.AwayFromZero);

            accumulated += result[i];
        }

        return result;
    }

    private static AutoAllocation CreateAutoAllocationFromLine(ReceiptLine line)
    {
        return new AutoAllocation
        {
            AccountNumber = decimal.Parse(line.AccountNumber ?? "0"),
            Amount = line.Amount,
            // A missing income code is carried as the placeholder.
            IncomeCode = line.IncomeCode ?? AutoAllocationPlaceholder,
            LineDescription = line.Description ?? "Auto-allocation"
        };
    }
}
