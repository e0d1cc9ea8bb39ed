/*
 * Wraps the summary list of all financial items the repository returns.
 */
using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetFinancialItems;

internal record GetFinancialItemsResponse(List<FinancialItemSummary> FinancialItems);
