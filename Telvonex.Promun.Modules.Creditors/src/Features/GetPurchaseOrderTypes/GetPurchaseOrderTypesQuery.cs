namespace Telvonex.Dalrofen.Modules.Creditors.Features.GetPurchaseOrderTypes;

/// <summary>
/// Carries no filters.
/// </summary>
internal class GetPurchaseOrderTypesQuery
{
    // No parameters needed - just returns all order types
}
