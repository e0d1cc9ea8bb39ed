namespace Telvonex.Dalrofen.Modules.HumanResources.Features.UpdateFinancialItem;

/// <summary>
/// Response for the UpdateFinancialItemCommand.
/// </summary>
internal record UpdateFinancialItemResponse;
