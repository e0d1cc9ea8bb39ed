/*
 * Holds a payslip as immutable records: employee header fields and a target date, a list of
 * PayslipLine entries, and one PayslipTotals. Records compare by value, but Lines compares by list
 * reference, so two payslips whose lines match but sit in separate lists are not equal.
 */
namespace Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

/// <summary>
/// Represents the payslip for an employee.
/// </summary>
public record Payslip
{
    public required int EmpCode { get; init; }
    public required string FullName { get; init; } = string.Empty;
    public string PayFrequency { get; init; } = string.Empty;
    public string Department { get; init; } = string.Empty;
    public string Function { get; init; } = string.Empty;
    public string BankName { get; init; } = string.Empty;
    public string IdNumber { get; init; } = string.Empty;
    public string TaxNumber { get; init; } = string.Empty;
    public bool IsCurrentPeriod { get; init; }
    public required DateTime TargetDate { get; init; }
    /// <summary>
    /// Because Lines is required, it must be set in the object initializer, so the empty-list
    /// default is always replaced. The list itself stays mutable even though the property is
    /// init-only.
    /// </summary>
    public required List<PayslipLine> Lines { get; init; } = new();
    public required PayslipTotals Totals { get; init; }
}

public record PayslipLine
{
    public required int ItemCode { get; init; }
    public required string Description { get; init; } = string.Empty;
    public ReconciliationType ReconciliationType { get; init; }
    public int PayslipSeq { get; init; }
    public string Ref { get; init; } = string.Empty;
    public decimal AmountThisPeriod { get; init; }
    public decimal YtdAmount { get; init; }
    public string Remarks { get; init; } = string.Empty;
    public DateTime? RunDate { get; init; }
}

public record PayslipTotals
{
    public decimal Gross { get; init; }
    public decimal TotalDeductions { get; init; }
    public decimal EmployerContributions { get; init; }
    public decimal NetPay { get; init; }
}
