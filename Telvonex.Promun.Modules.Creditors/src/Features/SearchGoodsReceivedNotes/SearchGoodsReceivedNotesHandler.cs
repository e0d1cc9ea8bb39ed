/*
 * Handles the search by passing the query's order type and number straight to ILookupsRepository
 * and returning its list unchanged inside the response.
 */
using Telvonex.Dalrofen.Modules.Creditors.Persistence;

namespace Telvonex.Dalrofen.Modules.Creditors.Features.SearchGoodsReceivedNotes;

/// <summary>
/// Lists the goods received notes of one purchase order.
/// </summary>
internal class SearchGoodsReceivedNotesHandler
{
    private readonly ILookupsRepository _lookupsRepository;

    public SearchGoodsReceivedNotesHandler(ILookupsRepository lookupsRepository)
    {
        _lookupsRepository = lookupsRepository;
    }

    public async Task<SearchGoodsReceivedNotesResponse> HandleAsync(SearchGoodsReceivedNotesQuery query, CancellationToken cancellationToken = default)
    {
        // The query's values reach the repository unvalidated, together with the cancellation
        // token.
        var notes = await _lookupsRepository.SearchGoodsReceivedNotesAsync(query.PurchaseOrderType, query.PurchaseOrderNumber, cancellationToken);
        return new SearchGoodsReceivedNotesResponse { GoodsReceivedNotes = notes };
    }
}
