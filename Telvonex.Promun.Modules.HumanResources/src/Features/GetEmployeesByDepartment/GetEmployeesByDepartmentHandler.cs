/*
 * Lists the employees of one department by asking the human resources repository and wraps the
 * returned list in a response record. The repository also receives an optional payroll system
 * filter and a flag for including leavers. Every query field is forwarded unchanged, so any
 * filtering happens in the repository.
 */
using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetEmployeesByDepartment;

/// <summary>
/// Handler for GetEmployeesByDepartment query
/// Retrieves employees by department code
/// </summary>
internal class GetEmployeesByDepartmentHandler : IHandler<GetEmployeesByDepartmentQuery, GetEmployeesByDepartmentResponse>
{
    private readonly IHumanResourcesRepository _repository;
    private readonly ILogger<GetEmployeesByDepartmentHandler> _logger;


    public GetEmployeesByDepartmentHandler(
        IHumanResourcesRepository repository,
        ILogger<GetEmployeesByDepartmentHandler> logger)
    {
        // Null dependencies are rejected here so HandleAsync never has to check them.
        _repository = repository ?? throw new ArgumentNullException(nameof(repository));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }


    public async Task<GetEmployeesByDepartmentResponse> HandleAsync(
        GetEmployeesByDepartmentQuery request,
        CancellationToken cancellationToken = default)
    {
        // "ALL" stands in for a null PayrollSystem only in this log message; the repository call
        // below still receives null.
        _logger.LogDebug(
            "Getting employees by department: {DepartmentCode}, payrollSystem: {PayrollSystem}, includeLeavers: {IncludeLeavers}",
            request.DepartmentCode,
            request.PayrollSystem ?? "ALL",
            request.IncludeLeavers);
        
        var employees = await _repository.GetEmployeesByDepartmentAsync(
            request.DepartmentCode,
            request.PayrollSystem,
            request.IncludeLeavers,
            cancellationToken);

        // The count is logged after the call; the list itself is returned without change.
        _logger.LogDebug(
            "Found {Count} employees in department {DepartmentCode}",
            employees.Count,
            request.DepartmentCode);

        return new GetEmployeesByDepartmentResponse(employees);
    }
}
