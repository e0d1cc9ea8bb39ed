namespace Telvonex.Dalrofen.Modules.HumanResources.Features.StreamEmployees;

using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;
using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Microsoft.Extensions.Logging;

/// <summary>
/// Streams all employees.
///
/// Returns IAsyncEnumerable for memory-efficient streaming of large datasets.
///
/// Examples:
///   // Stream all active employees
///   var employees = handler.HandleAsync(activeOnly: true);
///   await foreach (var employee in employees)
///   {
///       // Process each employee as rows arrive from database
///       Console.WriteLine($"{employee.EmpCode}: {employee.Name}");
///   }
///
///   // Stream all employees including leavers
///   var allEmployees = handler.HandleAsync(activeOnly: false);
/// </summary>
internal class StreamEmployeesHandler
{
	private readonly IHumanResourcesRepository _repository;
	private readonly ILogger<StreamEmployeesHandler> _logger;

	public StreamEmployeesHandler(
		IHumanResourcesRepository repository,
		ILogger<StreamEmployeesHandler> logger)
	{
		_repository = repository ?? throw new ArgumentNullException(nameof(repository));
		_logger = logger ?? throw new ArgumentNullException(nameof(logger));
	}

	/// <summary>
	/// Streams all employees.
	/// </summary>
	/// <param name="activeOnly">If true, excludes leavers (those with resign_date).</param>
	/// <param name="cancellationToken">Optional cancellation token.</param>
	/// <returns>An IAsyncEnumerable of employee records streamed from the database.</returns>
	public IAsyncEnumerable<Employee> HandleAsync(
		bool activeOnly,
		CancellationToken cancellationToken = default)
	{
		// With activeOnly false the stream includes leavers, so the result can be much larger than
		// the active set.
		_logger.LogDebug("Streaming employees, activeOnly: {ActiveOnly}", activeOnly);
		// Passed straight through so that the whole table is never held in memory here.
		return _repository.StreamEmployeesAsync(activeOnly, cancellationToken);
	}
}
