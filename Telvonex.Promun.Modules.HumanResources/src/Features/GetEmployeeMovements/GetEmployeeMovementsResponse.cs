using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetEmployeeMovements;

/// <summary>
/// Response containing a list of movement events
/// </summary>
internal record GetEmployeeMovementsResponse(List<MovementEvent> Movements);
