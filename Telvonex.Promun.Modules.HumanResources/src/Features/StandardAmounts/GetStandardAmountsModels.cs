namespace Telvonex.Dalrofen.Modules.HumanResources.Features.StandardAmounts;

using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

/// <summary>
/// Query for getting all standard amounts for an employee.
/// </summary>
internal record GetStandardAmountsQuery
{
	/// <summary>
	/// Employee code
	/// </summary>
	public required int EmpCode { get; init; }
}
/// <summary>
/// Response containing all standard amounts.
/// </summary>
/// <param name="StandardAmounts">List of standard amounts.</param>
internal record GetStandardAmountsResponse(List<StandardAmount> StandardAmounts);
