/*
 * Lists the meters of one consumer account and reports the outcome through
 * GetMetersForAccountResponse rather than by throwing. HandleAsync runs three steps in order: the
 * query's own check that the account number is above zero, a repository check that the account
 * exists, and the repository fetch of its meters. The fetch runs only once both checks have
 * passed.
 */
using Telvonex.Dalrofen.Modules.MeterReading.Exceptions;
using Telvonex.Dalrofen.Modules.MeterReading.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.MeterReading.Features.GetMetersForAccount;

/// <summary>
/// Handler for retrieving meters for a consumer account
/// </summary>
internal class GetMetersForAccountHandler : IHandler<GetMetersForAccountQuery, GetMetersForAccountResponse>
{
    private readonly IMeterReadingRepository _repository;
    private readonly ILogger<GetMetersForAccountHandler> _logger;

    public GetMetersForAccountHandler(
        IMeterReadingRepository repository,
        ILogger<GetMetersForAccountHandler> logger)
    {
        _repository = repository ?? throw new ArgumentNullException(nameof(repository));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// Handles the request to get meters for an account
    /// </summary>
    public async Task<GetMetersForAccountResponse> HandleAsync(
        GetMetersForAccountQuery request,
        CancellationToken cancellationToken = default)
    {
        _logger.LogInformation(
            "Processing GetMetersForAccount request for account: {AccountNumber}",
            request.AccountNumber);

        // Catch order matters. An AccountNotFoundException raised anywhere in the try is logged as
        // a warning and its message is passed through unchanged. Every other exception, including
        // the ArgumentException from Validate, is logged as an error and its message gets the
        // "Failed to retrieve meters:" prefix.
        try
        {
            // Validate the request
            request.Validate();

            // Validate account exists
            await _repository.ValidateConsumerAccountAsync(request.AccountNumber, cancellationToken);

            // Retrieve meters from repository
            var meters = await _repository.GetMetersForAccountAsync(
                request.AccountNumber,
                cancellationToken);

            _logger.LogInformation(
                "Retrieved {MeterCount} meters for account: {AccountNumber}",
                meters.Count, request.AccountNumber);

            return GetMetersForAccountResponse.Success(meters);
        }
        catch (AccountNotFoundException ex)
        {
            _logger.LogWarning(
                "Account not found: {AccountNumber}. Error: {ErrorMessage}",
                request.AccountNumber, ex.Message);

            // Failure responses carry an empty Meters list with IsSuccess false, while an account
            // with no meters gives an empty list with IsSuccess true. Callers must therefore check
            // IsSuccess, not the list, to tell the two apart.
            return GetMetersForAccountResponse.Failure(ex.Message);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex,
                "Error retrieving meters for account: {AccountNumber}",
                request.AccountNumber);

            return GetMetersForAccountResponse.Failure(
                $"Failed to retrieve meters: {ex.Message}");
        }
    }
}
