/*
 * Looks up the detail of one financial item by item code through the repository. It logs whether a
 * match was found and returns the result in a response either way. A missing item is not treated
 * as an error.
 */
using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetFinancialItemDetail;

internal class GetFinancialItemDetailHandler(
    IHumanResourcesRepository repository,
    ILogger<GetFinancialItemDetailHandler> logger)
    : IHandler<GetFinancialItemDetailQuery, GetFinancialItemDetailResponse>
{
    private readonly IHumanResourcesRepository _repository = repository ?? throw new ArgumentNullException(nameof(repository));
    private readonly ILogger<GetFinancialItemDetailHandler> _logger = logger ?? throw new ArgumentNullException(nameof(logger));

    public async Task<GetFinancialItemDetailResponse> HandleAsync(
        GetFinancialItemDetailQuery request,
        CancellationToken cancellationToken = default)
    {
        _logger.LogDebug("Getting financial item detail: {ItemCode}",
            request.ItemCode);

        var itemDetail = await _repository.GetFinancialItemDetailAsync(request.ItemCode, cancellationToken);

        // Null means no matching item. This branch only chooses which debug message to write and
        // does not change the result.
        if (itemDetail != null)
        {
            _logger.LogDebug("Found financial item detail {ItemCode}: {Description}",
                itemDetail.ItemCode, itemDetail.Description);
        }
        else
        {
            _logger.LogDebug("Financial item detail {ItemCode} not found", request.ItemCode);
        }

        // When nothing was found this response still comes back, carrying a null
        // FinancialItemDetail, so callers must check it.
        return new GetFinancialItemDetailResponse(itemDetail);
    }
}
