namespace Telvonex.Dalrofen.Modules.HumanResources.Features.StreamEmployees;

using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;
using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Microsoft.Extensions.Logging;

/// <summary>
/// Streams employees by department code.
///
/// Returns IAsyncEnumerable for memory-efficient streaming of large datasets.
///
/// Examples:
///   // Stream employees from department 10
///   var employeesIasyncEnumerable = handler.HandleAsync(departmentCode: 10, activeOnly: true);
///   await foreach (var employee in employeesIasyncEnumerable)
///   {
///       // Process each employee as rows arrive from database
///       Console.WriteLine($"{employee.EmpCode}: {employee.Name}");
///   }
/// </summary>
internal class StreamEmployeesByDepartmentHandler
{
	private readonly IHumanResourcesRepository _repository;
	private readonly ILogger<StreamEmployeesByDepartmentHandler> _logger;

	public StreamEmployeesByDepartmentHandler(
		IHumanResourcesRepository repository,
		ILogger<StreamEmployeesByDepartmentHandler> logger)
	{
		// Both dependencies are required; a null fails here at construction rather than on first
		// use.
		_repository = repository ?? throw new ArgumentNullException(nameof(repository));
		_logger = logger ?? throw new ArgumentNullException(nameof(logger));
	}

	/// <summary>
	/// Streams employees by department code.
	/// </summary>
	/// <param name="departmentCode">The department code (0-99) to retrieve employees from.</param>
	/// <param name="activeOnly">If true, excludes leavers (those with resign_date).</param>
	/// <param name="cancellationToken">Optional cancellation token.</param>
	/// <returns>An IAsyncEnumerable of employee records streamed from the database.</returns>
	public IAsyncEnumerable<Employee> HandleAsync(
		int departmentCode,
		bool activeOnly,
		CancellationToken cancellationToken = default)
	{
		// Logged when the query is requested, not when rows arrive; the repository's stream may
		// run its query only once enumerated.
		_logger.LogDebug("Streaming employees by department: {DepartmentCode}, activeOnly: {ActiveOnly}", departmentCode, activeOnly);
		// The sequence is returned without being awaited or buffered, so the caller controls how
		// far it is read and when cancellation takes effect.
		return _repository.StreamEmployeesByDepartmentAsync(departmentCode, activeOnly, cancellationToken);
	}
}
