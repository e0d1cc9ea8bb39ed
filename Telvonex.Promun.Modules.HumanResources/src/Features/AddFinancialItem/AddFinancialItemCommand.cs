/*
 * Holds the financial item detail that the add handler fills with defaults, validates and stores.
 */
using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.AddFinancialItem;

internal record AddFinancialItemCommand
{
    public required FinancialItemDetail Detail { get; init; }
}
