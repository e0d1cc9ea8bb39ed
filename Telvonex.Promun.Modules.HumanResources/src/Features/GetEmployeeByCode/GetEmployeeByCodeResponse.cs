using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetEmployeeByCode;

/// <summary>
/// The employee found, or null when none matched.
/// </summary>
internal record GetEmployeeByCodeResponse(Employee? Employee);
