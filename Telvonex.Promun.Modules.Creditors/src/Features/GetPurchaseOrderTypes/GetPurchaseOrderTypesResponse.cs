/*
 * Wraps the purchase order type list, which starts empty rather than null.
 */
using System.Collections.Generic;

using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

namespace Telvonex.Dalrofen.Modules.Creditors.Features.GetPurchaseOrderTypes;

internal class GetPurchaseOrderTypesResponse
{
    public List<PurchaseOrderType> OrderTypes { get; set; } = new();
}
