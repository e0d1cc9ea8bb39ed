/*
 * Immutable contract record for one employee code, deriving whether it is running and how long it
 * lasts from its start and optional end dates.
 */
namespace Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

public record ContractHistory
{
    public required int EmpCode { get; init; }

    public string ContractNumber { get; init; } = string.Empty;
    public required DateTime StartDate { get; init; }
    public DateTime? EndDate { get; init; }
    public string Description { get; init; } = string.Empty;
    public string Remarks { get; init; } = string.Empty;
    public string GradeNumber { get; init; } = string.Empty;
    public string Occupation { get; init; } = string.Empty;
    public string Scale { get; init; } = string.Empty;
    public decimal Notch { get; init; }
    public int DepartmentCode { get; init; }

    /// <summary>
    /// No end date, or an end on or after today's local midnight, counts as active.
    /// </summary>
    public bool IsActive => !EndDate.HasValue || EndDate.Value >= DateTime.Today;

    /// <summary>
    /// Whole days, truncated: an end 10.5 days after the start gives 10; null while open-ended.
    /// </summary>
    public int? DurationDays =>
        EndDate.HasValue ? (int)(EndDate.Value - StartDate).TotalDays : null;
}
