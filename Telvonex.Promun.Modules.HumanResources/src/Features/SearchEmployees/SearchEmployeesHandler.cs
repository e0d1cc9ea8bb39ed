/*
 * Looks up employees by a payroll-system flag through the repository, optionally including
 * leavers, and wraps the returned list in a SearchEmployeesResponse. The handler keeps no state
 * beyond its injected repository and logger.
 */
namespace Telvonex.Dalrofen.Modules.HumanResources.Features.SearchEmployees;

using Telvonex.Dalrofen.Modules.HumanResources.Features;
using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Logging;

/// <summary>
/// Handler for searching employees by payroll system.
/// </summary>
internal class SearchEmployeesHandler : IHandler<SearchEmployeesQuery, SearchEmployeesResponse>
{
	private readonly IHumanResourcesRepository _repository;
	private readonly ILogger<SearchEmployeesHandler> _logger;

	public SearchEmployeesHandler(
		IHumanResourcesRepository repository,
		ILogger<SearchEmployeesHandler> logger)
	{
		_repository = repository ?? throw new ArgumentNullException(nameof(repository));
		_logger = logger ?? throw new ArgumentNullException(nameof(logger));
	}

	public async Task<SearchEmployeesResponse> HandleAsync(
		SearchEmployeesQuery request,
		CancellationToken cancellationToken = default)
	{
		_logger.LogDebug("Searching employees by payroll system: {PayrollSystem}, includeLeavers: {IncludeLeavers}", request.PayrollSystem ?? "ALL", request.IncludeLeavers);

		// A null PayrollSystem is logged as "ALL" above but sent to the repository as "ZZ", so for
		// such requests the debug log and the value actually queried differ.
		var employees = await _repository.SearchEmployeesByPayrollSystemAsync(
			request.PayrollSystem ?? "ZZ", request.IncludeLeavers, cancellationToken);

		_logger.LogDebug("Found {Count} employees", employees.Count);

		return new SearchEmployeesResponse(employees);
	}
}
