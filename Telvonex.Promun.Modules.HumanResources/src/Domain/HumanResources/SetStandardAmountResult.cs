namespace Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

/// <summary>
/// Outcome of an upsert on <c>HSTDAMT</c>.
/// </summary>
/// <param name="OldAmount">
/// The standard amount that the row held before the call, or <c>null</c>
/// when the call inserted a brand-new row (i.e. this is the first time
/// the (empCode, frequency, itemCode, ref) tuple was set).
/// </param>
/// <param name="NewAmount">The standard amount that is now stored.</param>
/// <param name="WasAdded">
/// <c>true</c> when this call inserted a new row; <c>false</c> when an
/// existing row was updated in place.
/// </param>
public record SetStandardAmountResult(
    decimal? OldAmount,
    decimal NewAmount,
    bool WasAdded);
