using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetEmployeesByMajorCode;

/// <summary>
/// Response containing a list of employees
/// </summary>
internal record GetEmployeesByMajorCodeResponse(List<Employee> Employees);
