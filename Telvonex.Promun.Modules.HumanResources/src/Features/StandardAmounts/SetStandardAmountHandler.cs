/*
 * Adds or updates one standard amount for an employee after two checks: the employee must exist,
 * and the item code must be found, below 900 and not blocked. The write is keyed by employee code,
 * the employee's PayFrequency and item code. The repository reports the prior amount and whether a
 * row was added, and these, with the requested amount, form the response.
 */
namespace Telvonex.Dalrofen.Modules.HumanResources.Features.StandardAmounts;

using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Logging;

internal class SetStandardAmountHandler : IHandler<SetStandardAmountCommand, SetStandardAmountResponse>
{
	private readonly IHumanResourcesRepository _repository;
	private readonly ILogger<SetStandardAmountHandler> _logger;
	private readonly StandardAmountsValidator _validator;
	public SetStandardAmountHandler(
		IHumanResourcesRepository repository,
		ILogger<SetStandardAmountHandler> logger)
	{
		_repository = repository ?? throw new ArgumentNullException(nameof(repository));
		_logger = logger ?? throw new ArgumentNullException(nameof(logger));
		_validator = new StandardAmountsValidator(repository, logger);
	}

	public async Task<SetStandardAmountResponse> HandleAsync(
		SetStandardAmountCommand request,
		CancellationToken cancellationToken = default)
	{
		_logger.LogDebug(
			"Setting standard amount for employee {EmpCode}, item {ItemCode}",
			request.EmpCode, request.ItemCode);

		// Check if employee exists
		var employee = await _validator.CheckEmployeeAsync(request.EmpCode, cancellationToken);

		// Validate item code exists and is not a summary item
		await _validator.CheckItemCodeAsync(request.ItemCode, cancellationToken);

		// Both checks run before this call, so a failing check throws and nothing is written.
		var (oldAmount, wasAdded) = await _repository.SetStandardAmountAsync(
			request.EmpCode, employee.PayFrequency,
			request.ItemCode, request.Ref, request.StdAmt, request.GlAccount, cancellationToken);
		_logger.LogDebug(
			"Standard amount {Action} for employee {EmpCode}, item {ItemCode}: {NewAmount}",
			wasAdded ? "added" : "updated",
			request.EmpCode, request.ItemCode, request.StdAmt);
		// NewAmount echoes request.StdAmt rather than a value read back from storage.
		return new SetStandardAmountResponse(oldAmount, request.StdAmt, wasAdded);
	}
}
