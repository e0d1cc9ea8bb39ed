using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetFinancialItem;

/// <summary>
/// Handler for the GetFinancialItem vertical slice.
/// Orchestrates mapping of request -> repository -> response.
/// </summary>
internal class GetFinancialItemHandler(IHumanResourcesRepository repository, ILogger<GetFinancialItemHandler> logger)
    : IHandler<GetFinancialItemQuery, GetFinancialItemResponse>
{
    /// <summary>
    /// Null dependencies fail at construction, not on the first request.
    /// </summary>
    private readonly IHumanResourcesRepository _repository = repository ?? throw new ArgumentNullException(nameof(repository));
    private readonly ILogger<GetFinancialItemHandler> _logger = logger ?? throw new ArgumentNullException(nameof(logger));

    /// <summary>
    /// Handles the query to retrieve a financial item by its item code.
    /// </summary>
    public async Task<GetFinancialItemResponse> HandleAsync(
        GetFinancialItemQuery request,
        CancellationToken cancellationToken = default)
    {
        _logger.LogDebug("Getting financial item: {ItemCode}", request.ItemCode);

        var item = await _repository.GetFinancialItemAsync(request.ItemCode, cancellationToken);

        // A missing item is logged with the requested code, because there is no item to read the
        // code from.
        if (item is not null)
            _logger.LogDebug("Found financial item {ItemCode}: {Description}", item.ItemCode, item.Description);
        else
            _logger.LogDebug("Financial item {ItemCode} not found", request.ItemCode);

        // A missing item is returned as a null item, not an exception, so callers must check for
        // null.
        return new GetFinancialItemResponse(item);
    }
}
