namespace Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;

/// <summary>
/// Represents a stepped reading tier
/// </summary>
public record ReadingTier
{
    /// <summary>
    /// Tier number
    /// </summary>
    public int TierNumber { get; init; }

    /// <summary>
    /// Units consumed in this tier
    /// </summary>
    public decimal Units { get; init; }

    /// <summary>
    /// Rate per unit for this tier
    /// </summary>
    public decimal Rate { get; init; }

    /// <summary>
    /// Charge for this tier
    /// </summary>
    public decimal Amount { get; init; }
}

/// <summary>
/// Represents a complete utility statement
/// </summary>
public record Statement
{
    /// <summary>
    /// Statement header information
    /// </summary>
    public required StatementHeader Header { get; init; }

    /// <summary>
    /// Consumer information
    /// </summary>
    public required ConsumerInformation Consumer { get; init; }

    /// <summary>
    /// Transaction lines (charges, payments, adjustments)
    /// </summary>
    public List<TransactionLine> Transactions { get; init; } = [];

    /// <summary>
    /// Balance summary
    /// </summary>
    public required BalanceSummary Balances { get; init; }

    /// <summary>
    /// Age analysis of outstanding amounts
    /// </summary>
    public required AgeAnalysis AgeAnalysis { get; init; }
}
