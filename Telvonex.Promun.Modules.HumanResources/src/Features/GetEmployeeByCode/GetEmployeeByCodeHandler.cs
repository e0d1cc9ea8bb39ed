/*
 * Looks up one employee by code: logs the request, asks the repository for a match (optionally
 * including leavers), logs whether one was found, and wraps the result in a response. Not finding
 * an employee is not an error, because the response simply carries null.
 */
using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetEmployeeByCode;

/// <summary>
/// Handler for GetEmployeeByCodeQuery.
/// </summary>
internal class GetEmployeeByCodeHandler : IHandler<GetEmployeeByCodeQuery, GetEmployeeByCodeResponse>
{
    private readonly IHumanResourcesRepository _repository;
    private readonly ILogger<GetEmployeeByCodeHandler> _logger;

    public GetEmployeeByCodeHandler(
        IHumanResourcesRepository repository,
        ILogger<GetEmployeeByCodeHandler> logger)
    {
        // Null dependencies fail at construction rather than at the first query.
        _repository = repository ?? throw new ArgumentNullException(nameof(repository));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public async Task<GetEmployeeByCodeResponse> HandleAsync(
        GetEmployeeByCodeQuery request,
        CancellationToken cancellationToken = default)
    {
        _logger.LogDebug(
            "Getting employee by code: {EmpCode}, includeLeavers: {IncludeLeavers}",
            request.EmpCode,
            request.IncludeLeavers);

        // The code, leaver flag and cancellation token are passed unchanged to the repository,
        // which decides what including leavers means.
        var employee = await _repository.GetEmployeeByCodeAsync(
            request.EmpCode,
            request.IncludeLeavers,
            cancellationToken);

        if (employee != null)
        {
            _logger.LogDebug(
                "Found employee: {EmpCode} - {FullName}",
                employee.EmpCode,
                employee.FullName);
        }
        else
        {
            _logger.LogDebug("Employee not found: {EmpCode}", request.EmpCode);
        }

        // A null employee is wrapped as is, so callers must check the response for null.
        return new GetEmployeeByCodeResponse(employee);
    }
}
