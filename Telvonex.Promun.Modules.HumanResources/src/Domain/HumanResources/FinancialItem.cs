namespace Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

/// <summary>
/// Domain record for a financial element definition.
/// </summary>
public record FinancialItem
{
    /// <summary>Financial element code.</summary>
    public required int ItemCode { get; init; }

    /// <summary>Display description.</summary>
    public string Description { get; init; } = string.Empty;

    /// <summary>Item classification.</summary>
    public ItemType ItemType { get; init; }

    /// <summary>Item direction.</summary>
    public ReconciliationType ReconciliationType { get; init; }

    /// <summary>Standard base amount.</summary>
    public decimal StandardAmount { get; init; }

    /// <summary>Block standard amount flag.</summary>
    public bool BlockStd { get; init; }

    /// <summary>Multiple reference flag.</summary>
    public bool MultiRef { get; init; }
}
