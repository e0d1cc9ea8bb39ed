/*
 * Decides whether one consumer account gets a statement by running the filter's checks in a fixed
 * order: minimum balance, required transaction activity, zero-balance rules, then the optional
 * custom predicate. The first check that fails logs its reason at debug level and returns false.
 * An account that passes every active check returns true.
 */
using Telvonex.Dalrofen.Modules.Debtors.Services.Statements;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.Debtors.Services;

/// <summary>
/// Service for filtering consumers for statement generation.
/// </summary>
internal class StatementFilterService : IStatementFilterService
{
    private readonly ILogger<StatementFilterService> _logger;

    public StatementFilterService(ILogger<StatementFilterService> logger)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// Both consumer and filter are used without null checks, so either one being null throws. The
    /// custom predicate is only called for accounts that passed the earlier checks.
    /// </summary>
    public bool IsEligibleForStatement(
        ConsumerInformation consumer, 
        decimal totalBalance, 
        bool hasTransactions,
        StatementFilter filter)
    {
        _logger.LogDebug(
            "Checking eligibility for account {AccountNumber}: Balance={Balance}, HasTransactions={HasTransactions}",
            consumer.AccountNumber,
            totalBalance,
            hasTransactions);

        // Check minimum balance filter
        if (filter.MinimumBalance.HasValue)
        {
            // The comparison is strict. With a minimum of 100, a balance of 100 passes and 99.99
            // is excluded. A negative balance is excluded whenever any minimum of zero or more is
            // set.
            if (totalBalance < filter.MinimumBalance.Value)
            {
                _logger.LogDebug(
                    "Account {AccountNumber} excluded: Balance {Balance} below minimum {Minimum}",
                    consumer.AccountNumber,
                    totalBalance,
                    filter.MinimumBalance.Value);
                return false;
            }
        }

        // Check transaction activity requirement
        if (filter.RequireTransactionActivity && !hasTransactions)
        {
            _logger.LogDebug(
                "Account {AccountNumber} excluded: No transaction activity required but none found",
                consumer.AccountNumber);
            return false;
        }

        // Check zero balance exclusions
        if (totalBalance == 0)
        {
            // ExcludeZeroBalance takes precedence over IncludeZeroBalance, so a zero balance is
            // dropped even when the account had transactions.
            if (filter.ExcludeZeroBalance)
            {
                _logger.LogDebug(
                    "Account {AccountNumber} excluded: Zero balance exclusion enabled",
                    consumer.AccountNumber);
                return false;
            }

            // A zero-balance account survives here when IncludeZeroBalance is set or it had
            // activity. When RequireTransactionActivity is set, accounts without activity were
            // already removed above.
            if (!filter.IncludeZeroBalance && !hasTransactions)
            {
                _logger.LogDebug(
                    "Account {AccountNumber} excluded: Zero balance with no transactions",
                    consumer.AccountNumber);
                return false;
            }
        }

        // Apply custom filter if provided
        if (filter.CustomFilter != null && !filter.CustomFilter(consumer))
        {
            _logger.LogDebug(
                "Account {AccountNumber} excluded: Custom filter returned false",
                consumer.AccountNumber);
            return false;
        }

        _logger.LogDebug(
            "Account {AccountNumber} is eligible for statement generation",
            consumer.AccountNumber);
        return true;
    }
}
