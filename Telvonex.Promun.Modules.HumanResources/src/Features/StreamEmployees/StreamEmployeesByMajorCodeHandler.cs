namespace Telvonex.Dalrofen.Modules.HumanResources.Features.StreamEmployees;

using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;
using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Microsoft.Extensions.Logging;

/// <summary>
/// Streams employees by major code.
///
/// Returns IAsyncEnumerable for memory-efficient streaming of large datasets.
///
/// Examples:
///   // Stream employees with major code "S001"
///   var employeesIasyncEnumerable = handler.HandleAsync(majorCode: "S001", activeOnly: true);
///   await foreach (var employee in employeesIasyncEnumerable)
///   {
///       // Process each employee as rows arrive from database
///       Console.WriteLine($"{employee.EmpCode}: {employee.Name}");
///   }
/// </summary>
internal class StreamEmployeesByMajorCodeHandler
{
	private readonly IHumanResourcesRepository _repository;
	private readonly ILogger<StreamEmployeesByMajorCodeHandler> _logger;

	public StreamEmployeesByMajorCodeHandler(
		IHumanResourcesRepository repository,
		ILogger<StreamEmployeesByMajorCodeHandler> logger)
	{
		// Both dependencies are required; a null fails here at construction rather than on first
		// use.
		_repository = repository ?? throw new ArgumentNullException(nameof(repository));
		_logger = logger ?? throw new ArgumentNullException(nameof(logger));
	}

	/// <summary>
	/// Streams employees by major code.
	/// </summary>
	/// <param name="majorCode">The major/category code to retrieve employees from.</param>
	/// <param name="activeOnly">If true, excludes leavers (those with resign_date).</param>
	/// <param name="cancellationToken">Optional cancellation token.</param>
	/// <returns>An IAsyncEnumerable of employee records streamed from the database.</returns>
	public IAsyncEnumerable<Employee> HandleAsync(
		string majorCode,
		bool activeOnly,
		CancellationToken cancellationToken = default)
	{
		// A null majorCode is not rejected here; it is logged and passed on to the repository as
		// is.
		_logger.LogDebug("Streaming employees by major code: {MajorCode}, activeOnly: {ActiveOnly}", majorCode, activeOnly);
		// Returned unbuffered, so rows reach the caller as the repository yields them and
		// cancellation applies during enumeration.
		return _repository.StreamEmployeesByMajorCodeAsync(majorCode, activeOnly, cancellationToken);
	}
}
