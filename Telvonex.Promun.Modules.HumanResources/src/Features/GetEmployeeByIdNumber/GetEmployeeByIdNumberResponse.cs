using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetEmployeeByIdNumber;

/// <summary>
/// Response model wrapping the Employee directly.
/// </summary>
internal record GetEmployeeByIdNumberResponse(Employee? Employee);
