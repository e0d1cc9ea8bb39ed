namespace Telvonex.Dalrofen.Modules.HumanResources.Features.DeleteFinancialItem;

/// <summary>
/// Response for the DeleteFinancialItemCommand.
/// </summary>
internal record DeleteFinancialItemResponse;
