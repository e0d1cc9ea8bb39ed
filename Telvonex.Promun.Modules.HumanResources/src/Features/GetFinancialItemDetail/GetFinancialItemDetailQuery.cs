/*
 * Carries the item code whose financial item detail is requested.
 */
namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetFinancialItemDetail;

internal record GetFinancialItemDetailQuery
{
    public required int ItemCode { get; init; }
}
