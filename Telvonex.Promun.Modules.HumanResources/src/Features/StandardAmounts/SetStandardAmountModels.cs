namespace Telvonex.Dalrofen.Modules.HumanResources.Features.StandardAmounts;

/// <summary>
/// Command for setting (adding or updating) a standard amount for an employee.
/// </summary>
internal record SetStandardAmountCommand
{
	/// <summary>
	/// Employee code
	/// </summary>
	public required int EmpCode { get; init; }

	/// <summary>
	/// Item code
	/// </summary>
	public required int ItemCode { get; init; }

	/// <summary>
	/// Reference
	/// </summary>
	public string Ref { get; init; } = string.Empty;

	/// <summary>
	/// Standard amount
	/// </summary>
	public required decimal StdAmt { get; init; }

	/// <summary>
	/// General Ledger account number for this item
	/// </summary>
	public string? GlAccount { get; init; }
}
/// <summary>
/// Response for setting a standard amount.
/// </summary>
/// <param name="OldAmount">The previous amount if updated, null if added.</param>
/// <param name="NewAmount">The amount that was set.</param>
/// <param name="WasAdded">True if the item was added, false if an existing item was updated.</param>
internal record SetStandardAmountResponse(decimal? OldAmount, decimal NewAmount, bool WasAdded);
