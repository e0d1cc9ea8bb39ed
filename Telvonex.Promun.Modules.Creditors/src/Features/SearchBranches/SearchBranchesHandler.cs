/*
 * Passes the optional search text to the lookups repository's branch search and returns the
 * matching branch summaries in a response. The handler keeps no state apart from the injected
 * repository.
 */
using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;
using Telvonex.Dalrofen.Modules.Creditors.Persistence;

namespace Telvonex.Dalrofen.Modules.Creditors.Features.SearchBranches;

internal class SearchBranchesHandler
{
    private readonly ILookupsRepository _lookupsRepository;

    public SearchBranchesHandler(ILookupsRepository lookupsRepository)
    {
        _lookupsRepository = lookupsRepository;
    }

    public async Task<SearchBranchesResponse> HandleAsync(SearchBranchesQuery query, CancellationToken cancellationToken = default)
    {
        // A null Query is passed on as it is.
        var branches = await _lookupsRepository.SearchBranchesAsync(query.Query, cancellationToken);
        return new SearchBranchesResponse { Branches = branches };
    }
}
