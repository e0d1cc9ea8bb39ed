namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetFinancialItems;

// No parameters needed - returns all financial items
internal record GetFinancialItemsQuery;
