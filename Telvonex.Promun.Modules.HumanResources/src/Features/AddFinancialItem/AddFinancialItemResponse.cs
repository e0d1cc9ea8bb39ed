/*
 * Returns the item code of the stored item, taken from the processed detail.
 */
namespace Telvonex.Dalrofen.Modules.HumanResources.Features.AddFinancialItem;

internal record AddFinancialItemResponse(int ItemCode);
