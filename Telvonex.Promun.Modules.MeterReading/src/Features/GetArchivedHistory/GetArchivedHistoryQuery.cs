namespace Telvonex.Dalrofen.Modules.MeterReading.Features.GetArchivedHistory;

/// <summary>
/// Query to get archived historical meter readings
/// </summary>
internal class GetArchivedHistoryQuery
{
    /// <summary>
    /// Meter ID to retrieve history for
    /// </summary>
    public int MeterId { get; init; }

    /// <summary>
    /// Start date for the historical range
    /// </summary>
    public DateTime StartDate { get; init; }

    /// <summary>
    /// End date for the historical range (optional, defaults to today)
    /// </summary>
    public DateTime? EndDate { get; init; }

    /// <summary>
    /// Validates the query parameters
    /// </summary>
    public void Validate()
    {
        if (MeterId <= 0)
        {
            throw new ArgumentException("Meter ID must be greater than zero", nameof(MeterId));
        }

        // An unset StartDate defaults to DateTime.MinValue, so that value is treated as missing.
        if (StartDate == DateTime.MinValue)
        {
            throw new ArgumentException("Start date cannot be empty", nameof(StartDate));
        }

        // The range check only runs when an end date is given; an end date equal to the start date
        // passes.
        if (EndDate.HasValue && EndDate.Value < StartDate)
        {
            throw new ArgumentException("End date must be after start date", nameof(EndDate));
        }
    }
}
