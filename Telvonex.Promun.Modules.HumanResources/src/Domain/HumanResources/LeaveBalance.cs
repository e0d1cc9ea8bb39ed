namespace Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

/// <summary>
/// Leave balance (solde de congé) for an employee and leave type.
/// </summary>
public record LeaveBalance
{
    public required int EmpCode { get; init; }

    public required string LeaveType { get; init; } = string.Empty;

    public string LeaveTypeDescription { get; init; } = string.Empty;

    /// <summary>
    /// TotalAvailableDays sums FullDays, half of HalfDays and CompensationDays, e.g. 10 + 3/2 + 2
    /// gives 13.5.
    /// </summary>
    public decimal FullDays { get; init; }

    /// <summary>
    /// Counted in half-day units, so two half days add one available day.
    /// </summary>
    public decimal HalfDays { get; init; }

    public decimal CompensationDays { get; init; }

    /// <summary>
    /// Not part of TotalAvailableDays; only CompensationDays counts toward availability.
    /// </summary>
    public decimal CompensationTotal { get; init; }

    public string PayFrequency { get; init; } = string.Empty;

    public string PayrollSystem { get; init; } = string.Empty;

    /// <summary>
    /// Null when no credit has been recorded.
    /// </summary>
    public DateTime? LastCreditDate { get; init; }

    public DateTime? StartCreditDate { get; init; }

    /// <summary>
    /// Total number of days currently available (full days + half days / 2 + compensation days).
    /// </summary>
    public decimal TotalAvailableDays => FullDays + (HalfDays / 2) + CompensationDays;
}
