/*
 * Returns every financial item as a summary list. It calls the repository with only the
 * cancellation token, logs the count and wraps the list in a response.
 */
using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetFinancialItems;

internal class GetFinancialItemsHandler(
    IHumanResourcesRepository repository,
    ILogger<GetFinancialItemsHandler> logger)
    : IHandler<GetFinancialItemsQuery, GetFinancialItemsResponse>
{
    private readonly IHumanResourcesRepository _repository = repository ?? throw new ArgumentNullException(nameof(repository));
    private readonly ILogger<GetFinancialItemsHandler> _logger = logger ?? throw new ArgumentNullException(nameof(logger));

    /// <summary>
    /// The query record has no fields and is never read, so every call returns the same unfiltered
    /// set.
    /// </summary>
    public async Task<GetFinancialItemsResponse> HandleAsync(
        GetFinancialItemsQuery request,
        CancellationToken cancellationToken = default)
    {
        _logger.LogDebug("Getting all financial items");

        var financialItems = await _repository.GetFinancialItemsAsync(cancellationToken);

        // A count of zero is logged and returned as an empty list, not as an error.
        _logger.LogDebug("Retrieved {Count} financial items", financialItems.Count);
        return new GetFinancialItemsResponse(financialItems);
    }

}
