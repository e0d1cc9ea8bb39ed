/*
 * Searches for creditors in one branch by sending the query's branch code and optional text to the
 * lookups repository, then returns the creditor summaries it finds in a response.
 */
using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;
using Telvonex.Dalrofen.Modules.Creditors.Persistence;

namespace Telvonex.Dalrofen.Modules.Creditors.Features.SearchCreditors;

internal class SearchCreditorsHandler
{
    private readonly ILookupsRepository _lookupsRepository;

    public SearchCreditorsHandler(ILookupsRepository lookupsRepository)
    {
        _lookupsRepository = lookupsRepository;
    }

    public async Task<SearchCreditorsResponse> HandleAsync(SearchCreditorsQuery query, CancellationToken cancellationToken = default)
    {
        // BranchCode is a plain int, so a query that never sets it sends 0 and not an absent
        // value.
        var creditors = await _lookupsRepository.SearchCreditorsAsync(query.BranchCode, query.Query, cancellationToken);
        return new SearchCreditorsResponse { Creditors = creditors };
    }
}
