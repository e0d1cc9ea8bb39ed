/*
 * Describes one post as an immutable record: its grade, occupation, department and function codes,
 * payroll details, working hours and vacancy and freeze flags.
 */
namespace Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

public record Post
{
    public required string GradeNumber { get; init; } = string.Empty;
    public string Occupation { get; init; } = string.Empty;
    public string Scale { get; init; } = string.Empty;
    public int DepartmentCode { get; init; }
    public string MajorCode { get; init; } = string.Empty;
    public int Function { get; init; }
    /// <summary>
    /// Unlike the other string properties it has no default, so it stays null unless set.
    /// </summary>
    public string FunctionDescription { get; init; }
    public bool IsVacant { get; init; }
    public bool IsFrozen { get; init; }
    public string PayrollSystem { get; init; } = string.Empty;
    public decimal Hours { get; init; }
    public int Workdays { get; init; }
}
