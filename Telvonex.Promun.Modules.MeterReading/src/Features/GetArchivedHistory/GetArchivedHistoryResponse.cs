using Telvonex.Dalrofen.Modules.MeterReading.Domain.MeterReading;

namespace Telvonex.Dalrofen.Modules.MeterReading.Features.GetArchivedHistory;

/// <summary>
/// Internal response from archived history fetch operation.
/// </summary>
internal class GetArchivedHistoryResponse
{
    /// <summary>
    /// Indicates whether the operation was successful.
    /// </summary>
    public bool IsSuccess { get; init; }

    /// <summary>
    /// Gets the list of historical readings.
    /// </summary>
    public List<HistoricalReading> HistoricalReadings { get; init; } = [];

    /// <summary>
    /// Gets the error message if unsuccessful.
    /// </summary>
    public string? ErrorMessage { get; init; }

    /// <summary>
    /// Creates a successful response with historical readings.
    /// </summary>
    public static GetArchivedHistoryResponse Success(List<HistoricalReading> historicalReadings) =>
        new()
        {
            HistoricalReadings = historicalReadings,
            IsSuccess = true
        };

    /// <summary>
    /// Creates a failure response with an error message.
    /// </summary>
    public static GetArchivedHistoryResponse Failure(string errorMessage) =>
        new()
        {
            HistoricalReadings = [],
            IsSuccess = false,
            ErrorMessage = errorMessage
        };
}
