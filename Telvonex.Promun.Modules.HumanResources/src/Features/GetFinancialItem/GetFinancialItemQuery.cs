/*
 * Names the single financial item to fetch by its integer code.
 */
namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetFinancialItem;

internal record GetFinancialItemQuery
{
    public required int ItemCode { get; init; }
}
