using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.UpdateFinancialItem;

/// <summary>
/// Command to update an existing financial item.
/// </summary>
internal record UpdateFinancialItemCommand
{
    /// <summary>
    /// Detailed information for the financial item.
    /// </summary>
    public required FinancialItemDetail Detail { get; init; }
}
