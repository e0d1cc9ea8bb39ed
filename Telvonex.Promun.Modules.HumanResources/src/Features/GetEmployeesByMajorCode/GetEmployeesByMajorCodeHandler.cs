/*
 * Answers an employee lookup by major code by handing the query's major code, payroll system and
 * leaver flag unchanged to the repository. It wraps the list that comes back in a response. Two
 * debug logs record the request and the number of employees found.
 */
using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetEmployeesByMajorCode;

internal class GetEmployeesByMajorCodeHandler(
    IHumanResourcesRepository repository,
    ILogger<GetEmployeesByMajorCodeHandler> logger)
    : IHandler<GetEmployeesByMajorCodeQuery, GetEmployeesByMajorCodeResponse>
{
    /// <summary>
    /// Both dependencies are checked when the handler is built, so a missing one fails at
    /// construction and not on the first request.
    /// </summary>
    private readonly IHumanResourcesRepository _repository = repository ?? throw new ArgumentNullException(nameof(repository));
    private readonly ILogger<GetEmployeesByMajorCodeHandler> _logger = logger ?? throw new ArgumentNullException(nameof(logger));

    public async Task<GetEmployeesByMajorCodeResponse> HandleAsync(
        GetEmployeesByMajorCodeQuery request,
        CancellationToken cancellationToken = default)
    {
        // A null payroll system is shown as "ALL" only in this log message. The repository still
        // receives null.
        _logger.LogDebug("Getting employees by major code: {MajorCode}, payrollSystem: {PayrollSystem}, includeLeavers: {IncludeLeavers}",
            request.MajorCode, request.PayrollSystem ?? "ALL", request.IncludeLeavers);

        var employees = await _repository.GetEmployeesByMajorCodeAsync(
            request.MajorCode,
            request.PayrollSystem,
            request.IncludeLeavers,
            cancellationToken);

        _logger.LogDebug("Found {Count} employees for major code {MajorCode}",
            employees.Count, request.MajorCode);

        return new GetEmployeesByMajorCodeResponse(employees);
    }
}
