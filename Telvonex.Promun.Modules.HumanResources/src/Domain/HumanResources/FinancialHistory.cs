using System;

namespace Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

/// <summary>
/// Domain record for a single pay-run history row.
/// </summary>
public record FinancialHistory
{
    /// <summary>Employee number.</summary>
    public required int EmpCode { get; init; }

    /// <summary>Financial item code.</summary>
    public required int ItemCode { get; init; }

    /// <summary>Reference for the item.</summary>
    public string Reference { get; init; } = string.Empty;

    /// <summary>Date of the pay run this history row belongs to.</summary>
    public DateTime RunDate { get; init; }

    /// <summary>Standard base amount at the time of the run.</summary>
    public decimal StandardAmount { get; init; }

    /// <summary>Input for the pay run.</summary>
    public decimal InputThisPeriod { get; init; }

    /// <summary>Adjustment for the pay run.</summary>
    public decimal AdjustmentThisPeriod { get; init; }

    /// <summary>Amount transacted in the pay run.</summary>
    public decimal AmountThisPeriod { get; init; }

    /// <summary>Running total after this pay run.</summary>
    public decimal RunningTotal { get; init; }

    /// <summary>Times-permanent count.</summary>
    public int TimesPermanent { get; init; }

    /// <summary>Times-temporary count.</summary>
    public int TimesTemporary { get; init; }
}
