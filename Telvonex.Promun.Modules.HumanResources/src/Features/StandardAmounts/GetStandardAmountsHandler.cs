/*
 * Returns all standard amounts stored for one employee. StandardAmountsValidator first confirms
 * the employee exists, then the repository is queried with the employee code and that employee's
 * PayFrequency.
 */
namespace Telvonex.Dalrofen.Modules.HumanResources.Features.StandardAmounts;

using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Logging;

/// <summary>
/// Handler for getting all standard amounts for an employee.
/// Returns a list of StandardAmounts for each financial item for employees's PayFrequency.
/// </summary>
internal class GetStandardAmountsHandler : IHandler<GetStandardAmountsQuery, GetStandardAmountsResponse>
{
	private readonly IHumanResourcesRepository _repository;
	private readonly ILogger<GetStandardAmountsHandler> _logger;
	private readonly StandardAmountsValidator _validator;

	public GetStandardAmountsHandler(
		IHumanResourcesRepository repository,
		ILogger<GetStandardAmountsHandler> logger)
	{
		_repository = repository ?? throw new ArgumentNullException(nameof(repository));
		_logger = logger ?? throw new ArgumentNullException(nameof(logger));
		// The validator is built here rather than injected and gets this handler's repository and
		// logger, so its log entries carry this handler's logger category.
		_validator = new StandardAmountsValidator(repository, logger);
	}

	public async Task<GetStandardAmountsResponse> HandleAsync(
		GetStandardAmountsQuery request,
		CancellationToken cancellationToken = default)
	{
		_logger.LogDebug("Getting standard amounts for employee {EmpCode}", request.EmpCode);

		// Throws HumanResourcesNotFoundException for an unknown code, so the query below only runs
		// for a found employee.
		var employee = await _validator.CheckEmployeeAsync(request.EmpCode, cancellationToken);

		// PayFrequency comes from the stored employee record, so callers supply only EmpCode.
		var standardAmounts = await _repository.GetStandardAmountsAsync(request.EmpCode, employee.PayFrequency, cancellationToken);

		_logger.LogDebug("Retrieved {Count} standard amounts for employee {EmpCode}", standardAmounts.Count, request.EmpCode);

		return new GetStandardAmountsResponse(standardAmounts);
	}
}
