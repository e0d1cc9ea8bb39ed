using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetMajorCodes;

/// <summary>
/// Handler for the GetMajorCodes vertical slice.
/// Orchestrates mapping of request -> repository -> response.
/// No business logic beyond delegation and logging.
/// </summary>
internal class GetMajorCodesHandler(IHumanResourcesRepository repository, ILogger<GetMajorCodesHandler> logger)
    : IHandler<GetMajorCodesQuery, GetMajorCodesResponse>
{
    /// <summary>
    /// Null dependencies fail at construction, not on the first request.
    /// </summary>
    private readonly IHumanResourcesRepository _repository = repository ?? throw new ArgumentNullException(nameof(repository));
    private readonly ILogger<GetMajorCodesHandler> _logger = logger ?? throw new ArgumentNullException(nameof(logger));

    /// <summary>
    /// Handles the query to retrieve all major codes.
    /// </summary>
    /// <param name="request">The empty request.</param>
    /// <param name="cancellationToken">Token to observe cancellation.</param>
    /// <returns>A response containing the list of major codes.</returns>
    public async Task<GetMajorCodesResponse> HandleAsync(
        GetMajorCodesQuery request,
        CancellationToken cancellationToken = default)
    {
        _logger.LogDebug("Getting all major codes");

        // The query carries no filters, so every major code the repository returns is passed
        // through unchanged.
        var majorCodes = await _repository.GetMajorCodesAsync(cancellationToken);

        // Count assumes the repository returns a list, never null; an empty list is logged as zero
        // and still returned.
        _logger.LogDebug("Found {Count} major codes", majorCodes.Count);

        return new GetMajorCodesResponse(majorCodes);
    }
}
