namespace Telvonex.Dalrofen.Modules.HumanResources.Features.SearchEmployees;

using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

/// <summary>
/// Query for searching employees by payroll system.
/// </summary>
internal record SearchEmployeesQuery
{
	/// <summary>
	/// Payroll system flag:
	/// - "P": Promun employees (3-53)
	/// - "F": External payroll employees (54-70)
	/// - "X": External payroll employees 54-58 (10)
	/// - "Y": External payroll employees 54-70 (104)
	/// - "ZZ": All employees (default)
	/// </summary>
	public string? PayrollSystem { get; init; }

	/// <summary>
	/// When false (default), excludes employees with resign_date. When true, includes leavers.
	/// </summary>
	public bool IncludeLeavers { get; init; } = false;
}
/// <summary>
/// Response for employee search.
/// </summary>
/// <param name="Employees">List of employees found.</param>
internal record SearchEmployeesResponse(List<Employee> Employees);
