/*
 * Turns one query into a single repository call, forwarding transaction type, creditor account
 * number, branch code and order type in that order, along with the cancellation token.
 */
using Telvonex.Dalrofen.Modules.Creditors.Persistence;

namespace Telvonex.Dalrofen.Modules.Creditors.Features.SearchPurchaseOrders;

/// <summary>
/// Passes the purchase order filters to the lookups repository and wraps the result.
/// </summary>
internal class SearchPurchaseOrdersHandler
{
    private readonly ILookupsRepository _lookupsRepository;

    public SearchPurchaseOrdersHandler(ILookupsRepository lookupsRepository)
    {
        _lookupsRepository = lookupsRepository;
    }

    public async Task<SearchPurchaseOrdersResponse> HandleAsync(SearchPurchaseOrdersQuery query, CancellationToken cancellationToken = default)
    {
        // The fifth argument is always null here; the query supplies only the other four.
        var purchaseOrders = await _lookupsRepository.SearchPurchaseOrdersAsync(
            query.TransactionType,
            query.CreditorAccountNumber,
            query.BranchCode,
            query.OrderType,
            null,
            cancellationToken);
        return new SearchPurchaseOrdersResponse { PurchaseOrders = purchaseOrders };
    }
}
