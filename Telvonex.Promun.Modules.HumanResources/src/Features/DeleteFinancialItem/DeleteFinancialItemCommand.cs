namespace Telvonex.Dalrofen.Modules.HumanResources.Features.DeleteFinancialItem;

/// <summary>
/// Command to delete a financial item by code.
/// </summary>
internal record DeleteFinancialItemCommand
{
    public required int ItemCode { get; init; }
}
