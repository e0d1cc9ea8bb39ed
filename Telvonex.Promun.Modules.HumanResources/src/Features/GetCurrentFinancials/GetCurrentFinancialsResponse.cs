using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetCurrentFinancials;

/// <summary>
/// Wraps the current financial records found for one employee.
/// </summary>
internal record GetCurrentFinancialsResponse(List<FinancialDetail> FinancialDetails);
