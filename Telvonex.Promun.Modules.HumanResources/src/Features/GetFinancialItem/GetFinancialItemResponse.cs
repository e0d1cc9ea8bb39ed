/*
 * Holds the one financial item returned for an item-code lookup.
 */
using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetFinancialItem;

internal record GetFinancialItemResponse(FinancialItem FinancialItem);
