/*
 * Hands the five optional batch filters from the query to the lookups repository and wraps the
 * batch summaries it returns in a response. The handler checks none of the filters itself, so what
 * a null filter means is up to the repository.
 */
using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;
using Telvonex.Dalrofen.Modules.Creditors.Persistence;

namespace Telvonex.Dalrofen.Modules.Creditors.Features.SearchBatches;

internal class SearchBatchesHandler
{
    private readonly ILookupsRepository _lookupsRepository;

    public SearchBatchesHandler(ILookupsRepository lookupsRepository)
    {
        _lookupsRepository = lookupsRepository;
    }

    public async Task<SearchBatchesResponse> HandleAsync(SearchBatchesQuery query, CancellationToken cancellationToken = default)
    {
        // The arguments are positional, and BankCode comes before BranchCode, so swapping the two
        // ints would still compile but would filter on the wrong field.
        var batches = await _lookupsRepository.SearchBatchesAsync(
            query.BatchNumber,
            query.BatchDate,
            query.BatchType,
            query.BankCode,
            query.BranchCode,
            cancellationToken);
        return new SearchBatchesResponse { Batches = batches };
    }
}
