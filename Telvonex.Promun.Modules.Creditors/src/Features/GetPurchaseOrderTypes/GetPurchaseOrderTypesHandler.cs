/*
 * Fetches the purchase order types from the lookups repository and wraps them in a response. The
 * query object carries no data and is never read, so every call makes the same request.
 */
using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;
using Telvonex.Dalrofen.Modules.Creditors.Persistence;

namespace Telvonex.Dalrofen.Modules.Creditors.Features.GetPurchaseOrderTypes;

internal class GetPurchaseOrderTypesHandler
{
    private readonly ILookupsRepository _lookupsRepository;

    public GetPurchaseOrderTypesHandler(ILookupsRepository lookupsRepository)
    {
        _lookupsRepository = lookupsRepository;
    }

    public async Task<GetPurchaseOrderTypesResponse> HandleAsync(GetPurchaseOrderTypesQuery query, CancellationToken cancellationToken = default)
    {
        var orderTypes = await _lookupsRepository.GetPurchaseOrderTypesAsync(cancellationToken);
        // The list is placed in the response as the repository returns it, with no filtering or
        // sorting.
        return new GetPurchaseOrderTypesResponse { OrderTypes = orderTypes };
    }
}
