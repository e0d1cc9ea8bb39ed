/*
 * Answers a single-post lookup by passing the query's grade number to the repository and wrapping
 * whatever comes back in the response, with debug logs before and after. A missing post is not
 * treated as an error: the response simply carries null.
 */
using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetPost;

/// <summary>
/// Handler for retrieving a post by grade number.
/// </summary>
internal class GetPostHandler : IHandler<GetPostQuery, GetPostResponse>
{
    private readonly IHumanResourcesRepository _repository;
    private readonly ILogger<GetPostHandler> _logger;

    public GetPostHandler(
        IHumanResourcesRepository repository,
        ILogger<GetPostHandler> logger)
    {
        // Both dependencies are checked here, so a misconfigured container fails at construction
        // rather than on the first query.
        _repository = repository ?? throw new ArgumentNullException(nameof(repository));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public async Task<GetPostResponse> HandleAsync(GetPostQuery request, CancellationToken cancellationToken = default)
    {
        _logger.LogDebug(
            "Getting post by grade number: {GradeNumber}",
            request.GradeNumber);

        var post = await _repository.GetPostAsync(request.GradeNumber, cancellationToken);

        if (post == null)
        {
            _logger.LogDebug(
                "Post not found: {GradeNumber}",
                request.GradeNumber);
        }
        else
        {
            _logger.LogDebug(
                "Found post: {GradeNumber}",
                request.GradeNumber);
        }

        // Both branches reach this line, so callers must test Post for null instead of expecting
        // an exception.
        return new GetPostResponse(post);
    }
}
