/*
 * Holds one financial item's settings as an immutable record: every property is init-only, so
 * values are fixed once the object initializer runs, and changes are made by copying with a
 * with-expression.
 */
namespace Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

/// <summary>
/// Financial item detail with pay, deduction, employer, and calculation settings.
/// </summary>
public record FinancialItemDetail
{
    /// <summary>
    /// Required, so the compiler rejects any object initializer that omits it; this and Description
    /// are the only members callers must set.
    /// </summary>
    public required int ItemCode { get; init; }

    /// <summary>
    /// The string.Empty default never applies through an initializer, since required forces an
    /// explicit value.
    /// </summary>
    public required string Description { get; init; } = string.Empty;

    public ItemType ItemType { get; init; }

    public ReconciliationType ReconciliationType { get; init; }

    public decimal StandardAmount { get; init; }

    public int PairCode { get; init; }

    public decimal LowerLimit { get; init; }

    public decimal UpperLimit { get; init; }

    public int PayslipCode { get; init; }

    public int PayslipSequence { get; init; }

    public int ConditionType { get; init; }

    public int ConditionPairCode { get; init; }

    public decimal ConditionLowerLimit { get; init; }

    public decimal ConditionUpperLimit { get; init; }

    public bool Costing { get; init; }

    public string CostDebitOrCredit { get; init; } = string.Empty;

    public string GlPrefix { get; init; } = string.Empty;

    public string GlSuffix { get; init; } = string.Empty;

    public string M2Suffix { get; init; } = string.Empty;

    public string Loan { get; init; } = string.Empty;

    public string GlAccount { get; init; } = string.Empty;

    public bool StdGl { get; init; }

    public decimal Commission { get; init; }

    public string CommissionAccount { get; init; } = string.Empty;

    public bool Vatable { get; init; }

    public bool YearEndClear { get; init; }

    public bool HomeLoan { get; init; }

    public bool Budget { get; init; }

    public bool BudgetCalc { get; init; }

    public bool MonthlyHistory { get; init; }

    public bool PrintCheque { get; init; }

    public bool CalculateLeavePay { get; init; }

    public bool MunicipalContribution { get; init; }

    public bool RscLevy { get; init; }

    public bool BlockStd { get; init; }

    public bool MultiRef { get; init; }

    public bool AssocDebitCredit { get; init; }

    public string ProgramName { get; init; } = string.Empty;

    public int ProgramCode1 { get; init; }

    public int ProgramCode2 { get; init; }

    public string Operand { get; init; } = string.Empty;

    /// <summary>
    /// Unlike the other strings, defaults to "N" rather than empty.
    /// </summary>
    public string Tolerance { get; init; } = "N";

    public decimal ToleranceAmount { get; init; }

    public int Category { get; init; }

    public int ChequeGroup { get; init; }

    /// <summary>
    /// Starts as a zero-filled array of 12 entries. Init-only stops the array being replaced after
    /// construction but not its elements being written, and record equality compares it by
    /// reference, not by contents.
    /// </summary>
    public int[] AccumulatorCodes { get; init; } = new int[12];

    /// <summary>
    /// Same handling as AccumulatorCodes, with 10 zero-filled slots; an initializer may supply an
    /// array of another length.
    /// </summary>
    public int[] AssociatedItemCodes { get; init; } = new int[10];
}
