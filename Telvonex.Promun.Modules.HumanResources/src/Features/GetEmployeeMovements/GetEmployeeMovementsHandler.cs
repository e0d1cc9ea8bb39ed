/*
 * Fetches an employee's movement history from the human resources repository and returns the list
 * inside a response record. The employee code and the optional date range are forwarded exactly as
 * given. The handler applies no defaults to the dates, so a null FromDate or ToDate reaches the
 * repository as null.
 */
using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetEmployeeMovements;

/// <summary>
/// Handler for GetEmployeeMovements query
/// Retrieves movement history for an employee
/// </summary>
internal class GetEmployeeMovementsHandler : IHandler<GetEmployeeMovementsQuery, GetEmployeeMovementsResponse>
{
    private readonly IHumanResourcesRepository _repository;
    private readonly ILogger<GetEmployeeMovementsHandler> _logger;


    public GetEmployeeMovementsHandler(
        IHumanResourcesRepository repository,
        ILogger<GetEmployeeMovementsHandler> logger)
    {
        // These guards make a missing repository or logger fail when the handler is created rather
        // than on the first query.
        _repository = repository ?? throw new ArgumentNullException(nameof(repository));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }


    public async Task<GetEmployeeMovementsResponse> HandleAsync(
        GetEmployeeMovementsQuery request,
        CancellationToken cancellationToken = default)
    {
        _logger.LogDebug("Getting movement history for employee: {EmpCode}, fromDate: {FromDate}, toDate: {ToDate}",
            request.EmpCode, request.FromDate, request.ToDate);
        
        var movements = await _repository.GetEmployeeMovementsAsync(
            request.EmpCode,
            request.FromDate,
            request.ToDate,
            cancellationToken);

        _logger.LogDebug("Found {Count} movement records for employee {EmpCode}", 
            movements.Count, request.EmpCode);

        // The repository's list is handed to the response as is; the count above is only logged.
        return new GetEmployeeMovementsResponse(movements);
    }
}
