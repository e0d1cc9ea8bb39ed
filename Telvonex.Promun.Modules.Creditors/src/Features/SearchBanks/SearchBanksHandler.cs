/*
 * Passes the caller's optional search text to the lookups repository's bank search and returns the
 * matching bank summaries in a response.
 */
using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;
using Telvonex.Dalrofen.Modules.Creditors.Persistence;

namespace Telvonex.Dalrofen.Modules.Creditors.Features.SearchBanks;

internal class SearchBanksHandler
{
    private readonly ILookupsRepository _lookupsRepository;

    public SearchBanksHandler(ILookupsRepository lookupsRepository)
    {
        _lookupsRepository = lookupsRepository;
    }

    public async Task<SearchBanksResponse> HandleAsync(SearchBanksQuery query, CancellationToken cancellationToken = default)
    {
        // A null Query is passed on unchanged, and the repository decides what it means.
        var banks = await _lookupsRepository.SearchBanksAsync(query.Query, cancellationToken);
        return new SearchBanksResponse { Banks = banks };
    }
}
