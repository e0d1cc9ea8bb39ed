/*
 * Lists posts for an optional payroll-system filter. The query's code, or null, goes straight to
 * the repository, and the returned list is wrapped unchanged in the response.
 */
using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetPosts;

/// <summary>
/// Handler for getting posts.
/// </summary>
internal class GetPostsHandler : IHandler<GetPostsQuery, GetPostsResponse>
{
    private readonly IHumanResourcesRepository _repository;
    private readonly ILogger<GetPostsHandler> _logger;

    public GetPostsHandler(
        IHumanResourcesRepository repository,
        ILogger<GetPostsHandler> logger)
    {
        _repository = repository ?? throw new ArgumentNullException(nameof(repository));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public async Task<GetPostsResponse> HandleAsync(GetPostsQuery request, CancellationToken cancellationToken = default)
    {
        // ALL is only log text; a null filter is what the repository receives.
        _logger.LogDebug("Getting posts, payrollSystem: {PayrollSystem}", request.PayrollSystem ?? "ALL");

        var posts = await _repository.GetPostsAsync(request.PayrollSystem, cancellationToken);

        _logger.LogDebug("Found {Count} posts", posts.Count);

        // The list is passed through as-is, so any filtering or ordering is whatever the
        // repository applied.
        return new GetPostsResponse(posts);
    }
}
