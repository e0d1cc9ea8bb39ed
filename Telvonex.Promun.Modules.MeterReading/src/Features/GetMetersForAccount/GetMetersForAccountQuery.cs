namespace Telvonex.Dalrofen.Modules.MeterReading.Features.GetMetersForAccount;

/// <summary>
/// Query to get meters for a consumer account
/// </summary>
internal class GetMetersForAccountQuery
{
    /// <summary>
    /// Account number to retrieve meters for
    /// </summary>
    public decimal AccountNumber { get; init; }

    /// <summary>
    /// Validates the query parameters
    /// </summary>
    public void Validate()
    {
        // Zero and negative account numbers are rejected before the repository is queried.
        if (AccountNumber <= 0)
        {
            throw new ArgumentException("Account number must be greater than zero", nameof(AccountNumber));
        }
    }
}
