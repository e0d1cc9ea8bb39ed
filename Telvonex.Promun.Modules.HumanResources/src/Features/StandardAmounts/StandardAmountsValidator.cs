namespace Telvonex.Dalrofen.Modules.HumanResources.Features.StandardAmounts;

using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;
using Telvonex.Dalrofen.Modules.HumanResources.Exceptions;
using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Microsoft.Extensions.Logging;

internal sealed class StandardAmountsValidator
{
	private readonly IHumanResourcesRepository _repository;
	private readonly ILogger _logger;
	public StandardAmountsValidator(
		IHumanResourcesRepository repository,
		ILogger logger)
	{
		// Both dependencies are required; a null fails here at construction rather than on first
		// use.
		_repository = repository ?? throw new ArgumentNullException(nameof(repository));
		_logger = logger ?? throw new ArgumentNullException(nameof(logger));
	}

	/// <summary>
	/// Checks if employee exists
	/// Throws HumanResourcesNotFoundException if not
	/// Returns employees details otherwise
	/// </summary>
	/// <param name="empCode">The employee code to look up.</param>
	/// <param name="cancellationToken">Cancellation token.</param>
	/// <returns>The employee with empCode, if it exists.</returns>
	/// <exception cref="HumanResourcesNotFoundException">If the employee is not found.</exception>
	public async Task<Employee> CheckEmployeeAsync(int empCode, CancellationToken cancellationToken)
	{
		// The true argument is passed to the employee lookup unchanged, and the meaning of that
		// flag is left to the repository.
		var employee = await _repository.GetEmployeeByCodeAsync(empCode, true, cancellationToken);
		// The null-forgiving operator only silences the nullable warning; this is still a plain
		// null check on the lookup result.
		if (employee == null!)
		{
			_logger.LogDebug("Employee not found for standard amount operation: {EmpCode}", empCode);
			throw new HumanResourcesNotFoundException($"Employee {empCode} not found");
		}
		return employee;
	}
	/// <summary>
	/// Validates that an item code exists, is not a summary item (900+), and is available for update.
	/// </summary>
	/// <param name="itemCode">The item code to validate.</param>
	/// <param name="cancellationToken">Cancellation token.</param>
	/// <exception cref="HumanResourcesValidationException">If the item code is invalid or blocked.</exception>
	public async Task CheckItemCodeAsync(int itemCode, CancellationToken cancellationToken)
	{
		// An unknown item and a blocked item both throw HumanResourcesValidationException, so
		// callers cannot tell them apart by exception type.
		var financialItem = await _repository.GetFinancialItemAsync(itemCode, cancellationToken);

		if (financialItem == null)
		{
			throw new HumanResourcesValidationException(
				$"Item code {itemCode} not found");
		}

		// Item codes 900 and above are summary items (totals)
		if (financialItem.ItemCode >= 900)
		{
			throw new HumanResourcesValidationException(
				$"No standard amounts for item codes 900 and above (item code: {itemCode})");
		}

		// Item is blocked
		if (financialItem.BlockStd)
		{
			throw new HumanResourcesValidationException(
				$"No changes allowed for item code {itemCode}");
		}
	}
}
