/*
 * Lists vacant posts for an optional payroll-system filter. The handler hands the query's code, or
 * null, to the repository's vacant-post lookup and wraps the returned list in the response,
 * logging before and after.
 */
using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetVacantPosts;

/// <summary>
/// Handler for getting all vacant posts.
/// </summary>
internal class GetVacantPostsHandler : IHandler<GetVacantPostsQuery, GetVacantPostsResponse>
{
    private readonly IHumanResourcesRepository _repository;
    private readonly ILogger<GetVacantPostsHandler> _logger;

    public GetVacantPostsHandler(
        IHumanResourcesRepository repository,
        ILogger<GetVacantPostsHandler> logger)
    {
        _repository = repository ?? throw new ArgumentNullException(nameof(repository));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public async Task<GetVacantPostsResponse> HandleAsync(GetVacantPostsQuery request, CancellationToken cancellationToken = default)
    {
        // The ALL text appears only in the log; a null filter reaches the repository unchanged.
        _logger.LogDebug("Getting vacant posts, payrollSystem: {PayrollSystem}", request.PayrollSystem ?? "ALL");

        var posts = await _repository.GetVacantPostsAsync(request.PayrollSystem, cancellationToken);

        // The handler adds no filtering of its own, so this count equals the size of the list
        // returned.
        _logger.LogDebug("Found {Count} vacant posts", posts.Count);

        return new GetVacantPostsResponse(posts);
    }
}
