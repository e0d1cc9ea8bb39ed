namespace Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

/// <summary>
/// Lightweight summary of a financial item for lookup and display purposes.
/// </summary>
public record FinancialItemSummary
{
    public required int ItemCode { get; init; }

    /// <summary>
    /// The empty-string default is always overridden, since required forces callers to set
    /// Description in the initializer.
    /// </summary>
    public required string Description { get; init; } = string.Empty;

    public required ItemType ItemType { get; init; }

    public required bool Costing { get; init; }
}
