/*
 * Looks up archived readings for one meter over a date range and reports the outcome through a
 * GetArchivedHistoryResponse instead of throwing. HandleAsync logs the request and lets the query
 * validate itself. It fills a missing end date with today's date, asks the repository for the
 * readings and returns them as a success. Any exception on that path, validation errors included,
 * is logged and turned into a failure response.
 */
using Telvonex.Dalrofen.Modules.MeterReading.Domain.MeterReading;
using Telvonex.Dalrofen.Modules.MeterReading.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.MeterReading.Features.GetArchivedHistory;

/// <summary>
/// Handler for retrieving archived historical readings
/// </summary>
internal class GetArchivedHistoryHandler : IHandler<GetArchivedHistoryQuery, GetArchivedHistoryResponse>
{
    private readonly IMeterReadingRepository _repository;
    private readonly ILogger<GetArchivedHistoryHandler> _logger;

    public GetArchivedHistoryHandler(
        IMeterReadingRepository repository,
        ILogger<GetArchivedHistoryHandler> logger)
    {
        _repository = repository ?? throw new ArgumentNullException(nameof(repository));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// Handles the request to get archived history
    /// </summary>
    public async Task<GetArchivedHistoryResponse> HandleAsync(
        GetArchivedHistoryQuery request,
        CancellationToken cancellationToken = default)
    {
        // This is logged before validation, so invalid values and a null EndDate appear in this
        // entry exactly as received.
        _logger.LogInformation(
            "Processing GetArchivedHistory request for meter: {MeterId}, start date: {StartDate}, end date: {EndDate}",
            request.MeterId, request.StartDate, request.EndDate);

        // The try also covers Validate, so a MeterId of 0 or an end date before the start date
        // returns a failure whose message begins "Failed to retrieve archived history:" rather
        // than throwing. Cancellation exceptions from the repository call are caught the same way.
        // Validate only compares EndDate with StartDate when EndDate was supplied, so the today
        // default is never checked against StartDate.
        try
        {
            // Validate the request
            request.Validate();

            // Set default end date to today if not provided
            var endDate = request.EndDate ?? DateTime.Today;

            // Retrieve readings from repository
            var readings = await _repository.GetArchivedHistoryAsync(
                request.MeterId,
                request.StartDate,
                endDate,
                cancellationToken);

            _logger.LogInformation(
                "Retrieved {ReadingCount} archived readings for meter: {MeterId}",
                readings.Count, request.MeterId);

            return GetArchivedHistoryResponse.Success(readings);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex,
                "Error retrieving archived history for meter: {MeterId}",
                request.MeterId);

            return GetArchivedHistoryResponse.Failure(
                $"Failed to retrieve archived history: {ex.Message}");
        }
    }
}
