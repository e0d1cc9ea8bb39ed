/*
 * Response wrapper for the purchase order search, with an empty list by default.
 */
using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

namespace Telvonex.Dalrofen.Modules.Creditors.Features.SearchPurchaseOrders;

internal class SearchPurchaseOrdersResponse
{
    public List<PurchaseOrderSummary> PurchaseOrders { get; set; } = new();
}
