using Telvonex.Dalrofen.Modules.MeterReading.Domain.MeterReading;

namespace Telvonex.Dalrofen.Modules.MeterReading.Features.GetRecentReadings;

/// <summary>
/// Response containing recent meter readings
/// </summary>
internal class GetRecentReadingsResponse
{
    /// <summary>
    /// List of recent meter readings
    /// </summary>
    public List<Domain.MeterReading.MeterReading> Readings { get; init; } = [];

    /// <summary>
    /// Indicates if the operation was successful
    /// </summary>
    public bool IsSuccess { get; init; }

    /// <summary>
    /// Error message if the operation failed
    /// </summary>
    public string? ErrorMessage { get; init; }

    /// <summary>
    /// Creates a successful response
    /// </summary>
    public static GetRecentReadingsResponse Success(List<Domain.MeterReading.MeterReading> readings)
    {
        // The given list is stored as it is and not copied, so later changes to it show in the
        // response.
        return new GetRecentReadingsResponse
        {
            Readings = readings,
            IsSuccess = true
        };
    }

    /// <summary>
    /// Creates a failure response
    /// </summary>
    public static GetRecentReadingsResponse Failure(string errorMessage)
    {
        // A failed response always carries an empty list rather than null, so callers can iterate
        // Readings without a null check.
        return new GetRecentReadingsResponse
        {
            Readings = [],
            IsSuccess = false,
            ErrorMessage = errorMessage
        };
    }
}
