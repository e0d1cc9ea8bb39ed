using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetLeaveBalances;

/// <summary>
/// Handler for the GetLeaveBalances vertical slice.
/// Orchestrates mapping of request -> repository -> response.
/// No business logic beyond delegation and logging.
/// </summary>
internal class GetLeaveBalancesHandler(IHumanResourcesRepository repository, ILogger<GetLeaveBalancesHandler> logger)
    : IHandler<GetLeaveBalancesQuery, GetLeaveBalancesResponse>
{
    /// <summary>
    /// Null dependencies fail at construction, not on the first request.
    /// </summary>
    private readonly IHumanResourcesRepository _repository = repository ?? throw new ArgumentNullException(nameof(repository));
    private readonly ILogger<GetLeaveBalancesHandler> _logger = logger ?? throw new ArgumentNullException(nameof(logger));

    /// <summary>
    /// Handles the query to retrieve leave balances by employee code and optional pay frequency.
    /// </summary>
    /// <param name="request">The query containing the employee code.</param>
    /// <param name="cancellationToken">Token to observe cancellation.</param>
    /// <returns>A response containing the list of matching leave balances.</returns>
    public async Task<GetLeaveBalancesResponse> HandleAsync(
        GetLeaveBalancesQuery request,
        CancellationToken cancellationToken = default)
    {
        // "ALL" appears only in the log. A missing pay frequency still reaches the repository as
        // null, meaning no frequency filter.
        _logger.LogDebug("Getting leave balances for employee: {EmpCode}, payFrequency: {PayFrequency}",
            request.EmpCode, request.PayFrequency ?? "ALL");

        // The employee code is not checked for existence here, so an unknown employee and an
        // employee without balances both yield an empty list.
        var balances = await _repository.GetLeaveBalancesAsync(request.EmpCode, request.PayFrequency, cancellationToken);

        _logger.LogDebug("Found {Count} leave balance records for employee {EmpCode}",
            balances.Count, request.EmpCode);

        return new GetLeaveBalancesResponse(balances);
    }
}
