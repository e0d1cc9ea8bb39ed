using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

namespace Telvonex.Dalrofen.Modules.Creditors.Persistence;

/// <summary>
/// Purchase orders (cmmamf headers, cmmdcf lines), keyed by order number and order type.
/// </summary>
internal interface IPurchaseOrderRepository
{
    Task<PurchaseOrder?> GetPurchaseOrderAsync(int orderNumber, string orderType, CancellationToken cancellationToken = default);
    Task<List<PurchaseOrderLine>> GetPurchaseOrderDetailsAsync(int orderNumber, string orderType, CancellationToken cancellationToken = default);
    Task<decimal> GetTotalInvoicedAmountAsync(int orderNumber, string orderType, CancellationToken cancellationToken = default);
    Task<decimal> GetTotalOrderAmountAsync(int orderNumber, string orderType, CancellationToken cancellationToken = default);
}
