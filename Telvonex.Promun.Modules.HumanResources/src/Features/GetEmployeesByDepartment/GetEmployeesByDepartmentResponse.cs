using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetEmployeesByDepartment;

/// <summary>
/// Response containing a list of employees
/// </summary>
internal record GetEmployeesByDepartmentResponse(List<Employee> Employees);
