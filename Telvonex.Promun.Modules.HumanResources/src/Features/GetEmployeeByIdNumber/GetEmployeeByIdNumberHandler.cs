/*
 * Looks up one employee by ID number through the human resources repository and wraps the result,
 * found or not, in a response record. The ID number, leaver flag and cancellation token are passed
 * on unchanged. Nothing is filtered or transformed here; the handler only logs before and after
 * the repository call.
 */
using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetEmployeeByIdNumber;

/// <summary>
/// Handler for GetEmployeeByIdNumber query
/// Retrieves a single employee by their ID number
/// </summary>
internal class GetEmployeeByIdNumberHandler : IHandler<GetEmployeeByIdNumberQuery, GetEmployeeByIdNumberResponse>
{
    private readonly IHumanResourcesRepository _repository;
    private readonly ILogger<GetEmployeeByIdNumberHandler> _logger;


    public GetEmployeeByIdNumberHandler(
        IHumanResourcesRepository repository,
        ILogger<GetEmployeeByIdNumberHandler> logger)
    {
        // Both dependencies are checked once at construction, so HandleAsync can use them without
        // null checks.
        _repository = repository ?? throw new ArgumentNullException(nameof(repository));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }


    public async Task<GetEmployeeByIdNumberResponse> HandleAsync(
        GetEmployeeByIdNumberQuery request,
        CancellationToken cancellationToken = default)
    {
        _logger.LogDebug("Getting employee by ID number: {IdNumber}, includeLeavers: {IncludeLeavers}", 
            request.IdNumber, request.IncludeLeavers);
        
        var employee = await _repository.GetEmployeeByIdNumberAsync(
            request.IdNumber,
            request.IncludeLeavers,
            cancellationToken);

        // A null result is treated as not found; it is logged but not turned into an exception.
        if (employee != null)
        {
            _logger.LogDebug("Found employee: {EmpCode} - {FullName}", employee.EmpCode, employee.FullName);
        }
        else
        {
            _logger.LogDebug("Employee not found for ID number: {IdNumber}", request.IdNumber);
        }

        // The response may carry a null employee, so callers must check it.
        return new GetEmployeeByIdNumberResponse(employee);
    }
}
