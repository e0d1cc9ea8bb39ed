/*
 * Returns the recent readings for one meter on one consumer account, reporting success or failure
 * through GetRecentReadingsResponse. HandleAsync first checks the query: the account number must
 * be above zero and the meter number must not be blank. It then asks the repository to confirm
 * that the account exists and that the meter belongs to that account, and only then fetches the
 * readings. Each step runs only after the previous one succeeds, so a bad account stops the flow
 * before the meter is checked.
 */
using Telvonex.Dalrofen.Modules.MeterReading.Domain.MeterReading;
using Telvonex.Dalrofen.Modules.MeterReading.Exceptions;
using Telvonex.Dalrofen.Modules.MeterReading.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.MeterReading.Features.GetRecentReadings;

/// <summary>
/// Handler for retrieving recent meter readings
/// </summary>
internal class GetRecentReadingsHandler : IHandler<GetRecentReadingsQuery, GetRecentReadingsResponse>
{
    private readonly IMeterReadingRepository _repository;
    private readonly ILogger<GetRecentReadingsHandler> _logger;

    public GetRecentReadingsHandler(
        IMeterReadingRepository repository,
        ILogger<GetRecentReadingsHandler> logger)
    {
        _repository = repository ?? throw new ArgumentNullException(nameof(repository));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// Handles the request to get recent readings
    /// </summary>
    public async Task<GetRecentReadingsResponse> HandleAsync(
        GetRecentReadingsQuery request,
        CancellationToken cancellationToken = default)
    {
        _logger.LogInformation(
            "Processing GetRecentReadings request for account: {AccountNumber}, meter: {MeterNumber}",
            request.AccountNumber, request.MeterNumber);

        // Three catch clauses map the outcomes. AccountNotFoundException and
        // MeterNotFoundException are logged as warnings and their messages reach the caller
        // unchanged. Any other exception, such as the ArgumentException from Validate or a
        // cancellation, is logged as an error and its message gets the "Failed to retrieve recent
        // readings:" prefix. The two specific clauses must stay ahead of the general one.
        try
        {
            // Validate the request
            request.Validate();

            // Validate account exists
            await _repository.ValidateConsumerAccountAsync(request.AccountNumber, cancellationToken);

            // Validate meter belongs to account
            await _repository.ValidateMeterAsync(request.MeterNumber, request.AccountNumber, cancellationToken);

            // Retrieve readings from repository
            var readings = await _repository.GetRecentReadingsAsync(
                request.AccountNumber, 
                request.MeterNumber, 
                cancellationToken);

            _logger.LogInformation(
                "Retrieved {ReadingCount} recent readings for account: {AccountNumber}, meter: {MeterNumber}",
                readings.Count, request.AccountNumber, request.MeterNumber);

            // An empty list here is still a success, because the account and meter checks have
            // already passed.
            return GetRecentReadingsResponse.Success(readings);
        }
        catch (AccountNotFoundException ex)
        {
            _logger.LogWarning(
                "Account not found: {AccountNumber}. Error: {ErrorMessage}",
                request.AccountNumber, ex.Message);

            return GetRecentReadingsResponse.Failure(ex.Message);
        }
        catch (MeterNotFoundException ex)
        {
            _logger.LogWarning(
                "Meter not found: {MeterNumber} for account: {AccountNumber}. Error: {ErrorMessage}",
                request.MeterNumber, request.AccountNumber, ex.Message);

            return GetRecentReadingsResponse.Failure(ex.Message);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex,
                "Error retrieving recent readings for account: {AccountNumber}, meter: {MeterNumber}",
                request.AccountNumber, request.MeterNumber);

            return GetRecentReadingsResponse.Failure(
                $"Failed to retrieve recent readings: {ex.Message}");
        }
    }
}
