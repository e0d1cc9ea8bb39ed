/*
 * Returns an employee's current financial records for one pay frequency. The code and frequency go
 * to the repository, and the list is wrapped in a response. Debug logs record the request and the
 * number of records found.
 */
using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetCurrentFinancials;

/// <summary>
/// Handler for the GetCurrentFinancials vertical slice: delegates to the repository.
/// </summary>
internal class GetCurrentFinancialsHandler(IHumanResourcesRepository repository, ILogger<GetCurrentFinancialsHandler> logger)
    : IHandler<GetCurrentFinancialsQuery, GetCurrentFinancialsResponse>
{
    private readonly IHumanResourcesRepository _repository = repository ?? throw new ArgumentNullException(nameof(repository));
    private readonly ILogger<GetCurrentFinancialsHandler> _logger = logger ?? throw new ArgumentNullException(nameof(logger));

    public async Task<GetCurrentFinancialsResponse> HandleAsync(
        GetCurrentFinancialsQuery request,
        CancellationToken cancellationToken = default)
    {
        _logger.LogDebug("Getting current financials for employee: {EmpCode}, payFrequency: {PayFrequency}",
            request.EmpCode, request.PayFrequency);

        // Pay frequency narrows the records alongside the employee code.
        var details = await _repository.GetCurrentFinancialsAsync(request.EmpCode, request.PayFrequency, cancellationToken);

        _logger.LogDebug("Found {Count} current financial records for employee {EmpCode}", details.Count, request.EmpCode);

        return new GetCurrentFinancialsResponse(details);
    }
}
