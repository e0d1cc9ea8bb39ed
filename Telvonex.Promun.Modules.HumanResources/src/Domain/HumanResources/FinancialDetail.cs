namespace Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

/// <summary>
/// Domain record for a per-employee financial element.
/// Combines the employee's values for the item with the item's
/// description and type.
/// </summary>
public record FinancialDetail
{
    /// <summary>Employee number.</summary>
    public required int EmpCode { get; init; }

    /// <summary>Financial item code.</summary>
    public required int ItemCode { get; init; }

    /// <summary>Reference for the item.</summary>
    public string Reference { get; init; } = string.Empty;

    /// <summary>Pay frequency.</summary>
    public string PayFrequency { get; init; } = string.Empty;

    /// <summary>Standard base amount for this employee / item / reference.</summary>
    public decimal StandardAmount { get; init; }

    /// <summary>Input for the period.</summary>
    public decimal InputThisPeriod { get; init; }

    /// <summary>Amount transacted in the period.</summary>
    public decimal AmountThisPeriod { get; init; }

    /// <summary>Adjustment in the period.</summary>
    public decimal AdjustmentThisPeriod { get; init; }

    /// <summary>Year-to-date total accumulated.</summary>
    public decimal YearToDateAmount { get; init; }

    /// <summary>Display description of the financial element.</summary>
    public string ItemDescription { get; init; } = string.Empty;

    /// <summary>Item classification.</summary>
    public ItemType ItemType { get; init; }

    /// <summary>Item direction.</summary>
    public ReconciliationType ReconciliationType { get; init; }

    /// <summary>Times-permanent count.</summary>
    public int TimesPermanent { get; init; }

    /// <summary>Times-temporary count.</summary>
    public int TimesTemporary { get; init; }

    /// <summary>True when this item is an allowance.</summary>
    public bool IsAllowance => ReconciliationType == ReconciliationType.Allowance;

    /// <summary>True when this item is a deduction.</summary>
    public bool IsDeduction => ReconciliationType == ReconciliationType.Deduction;

    /// <summary>True when at least one amount field has a non-zero value.</summary>
    public bool HasValue =>
        StandardAmount != 0m || InputThisPeriod != 0m ||
        AmountThisPeriod != 0m || AdjustmentThisPeriod != 0m || YearToDateAmount != 0m;
}
