/*
 * Wraps the detail lookup result, which is null when nothing matched.
 */
using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetFinancialItemDetail;

internal record GetFinancialItemDetailResponse(FinancialItemDetail FinancialItemDetail);
