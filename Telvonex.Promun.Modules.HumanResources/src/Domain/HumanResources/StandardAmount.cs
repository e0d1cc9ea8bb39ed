namespace Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

/// <summary>
/// Represents the HSTDAMT table - employee standard (recurring) amounts.
/// </summary>
public record StandardAmount
{
    /// <summary>Employee code this standard amount belongs to.</summary>
    public required int EmpCode { get; init; }

    /// <summary>Payment frequency, e.g. "MONTHLY" or "WEEKLY".</summary>
    public required string PayFrequency { get; init; } = string.Empty;

    /// <summary>Financial item code (pay, deduction, reconciliation, etc.).</summary>
    public required int ItemCode { get; init; }

    /// <summary>Human-readable financial item description.</summary>
    public string ItemDescription { get; init; } = string.Empty;

    /// <summary>Reference note; empty string when not set.</summary>
    public string Ref { get; init; } = string.Empty;

    /// <summary>Standard (recurring) amount value.</summary>
    public decimal StdAmt { get; init; }

    /// <summary>Number of times this item should run as temporary/once-off.</summary>
    public int TimesTemporary { get; init; }

    /// <summary>Number of times this item should run as permanent.</summary>
    public int TimesPermanent { get; init; }

    /// <summary>GL account code; empty string when not linked to a GL account.</summary>
    public string GlAccount { get; init; } = string.Empty;
}
