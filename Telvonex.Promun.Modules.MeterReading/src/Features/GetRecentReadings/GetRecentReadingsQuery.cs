namespace Telvonex.Dalrofen.Modules.MeterReading.Features.GetRecentReadings;

/// <summary>
/// Query to get recent meter readings for a specific account and meter
/// </summary>
internal class GetRecentReadingsQuery
{
    /// <summary>
    /// Account number to retrieve readings for
    /// </summary>
    public decimal AccountNumber { get; init; }

    /// <summary>
    /// Meter number to retrieve readings for
    /// </summary>
    public string MeterNumber { get; init; } = string.Empty;

    /// <summary>
    /// Validates the query parameters
    /// </summary>
    public void Validate()
    {
        // Zero and negative account numbers are rejected before any repository call is made.
        if (AccountNumber <= 0)
        {
            throw new ArgumentException("Account number must be greater than zero", nameof(AccountNumber));
        }

        // A meter number that is null, empty or only whitespace is rejected.
        if (string.IsNullOrWhiteSpace(MeterNumber))
        {
            throw new ArgumentException("Meter number cannot be empty", nameof(MeterNumber));
        }
    }
}
