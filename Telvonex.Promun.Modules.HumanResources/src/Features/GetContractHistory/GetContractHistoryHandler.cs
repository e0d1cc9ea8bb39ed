/*
 * Returns an employee's contract history by passing the employee code to the repository and
 * wrapping the list in a response. Debug logs record the request and the number of rows found.
 */
using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetContractHistory;

/// <summary>
/// Handler for the GetContractHistory vertical slice: delegates to the repository.
/// </summary>
internal class GetContractHistoryHandler(IHumanResourcesRepository repository, ILogger<GetContractHistoryHandler> logger)
    : IHandler<GetContractHistoryQuery, GetContractHistoryResponse>
{
    private readonly IHumanResourcesRepository _repository = repository ?? throw new ArgumentNullException(nameof(repository));
    private readonly ILogger<GetContractHistoryHandler> _logger = logger ?? throw new ArgumentNullException(nameof(logger));

    public async Task<GetContractHistoryResponse> HandleAsync(
        GetContractHistoryQuery request,
        CancellationToken cancellationToken = default)
    {
        _logger.LogDebug("Getting contract history for employee: {EmpCode}", request.EmpCode);

        // Whether leavers or an unknown code yield an empty list depends on the repository query.
        var contracts = await _repository.GetContractHistoryAsync(request.EmpCode, cancellationToken);

        // The count is read from the returned list, so the list itself must not be null.
        _logger.LogDebug("Found {Count} contracts for employee {EmpCode}", contracts.Count, request.EmpCode);

        return new GetContractHistoryResponse(contracts);
    }
}
