/*
 * Handles a single account's submission. Validation runs first and throws on the first broken
 * rule. The repository then saves all readings in one call, and the saved rows are reshaped into
 * per-meter consumption for the response. The response echoes the command's account number and
 * date and carries a fixed Success status, since failures leave as exceptions rather than as a
 * status.
 */
using Microsoft.Extensions.Logging;
using Telvonex.Dalrofen.Modules.MeterReading.Domain.MeterReading;
using Telvonex.Dalrofen.Modules.MeterReading.Persistence;
using Telvonex.Dalrofen.Modules.MeterReading.Services;
using Telvonex.Dalrofen.Shared.Handlers;

namespace Telvonex.Dalrofen.Modules.MeterReading.Features.SubmitMeterReadings;

/// <summary>
/// One account's readings, all taken on ReadingDate.
/// </summary>
internal record SubmitMeterReadingsCommand(
    string AccountNumber,
    DateTime ReadingDate,
    List<MeterReadingInput> MeterReadings);

/// <summary>
/// Validates one account's submission, saves the readings and returns the consumption per meter.
/// Validation failures are thrown as the module's exceptions.
/// </summary>
internal class SubmitMeterReadingsHandler : IHandler<SubmitMeterReadingsCommand, SubmitMeterReadingsResponse>
{
    private readonly IMeterReadingRepository _repository;
    private readonly IMeterReadingValidationService _validationService;
    private readonly ILogger<SubmitMeterReadingsHandler> _logger;

    public SubmitMeterReadingsHandler(
        IMeterReadingRepository repository,
        IMeterReadingValidationService validationService,
        ILogger<SubmitMeterReadingsHandler> logger)
    {
        _repository = repository;
        _validationService = validationService;
        _logger = logger;
    }

    public async Task<SubmitMeterReadingsResponse> HandleAsync(SubmitMeterReadingsCommand command, CancellationToken cancellationToken = default)
    {
        // Must stay ahead of the save, so that a rejected submission throws here before any
        // database write.
        await _validationService.ValidateSubmissionRequestAsync(command, cancellationToken);

        // submittedBy is the fixed SYSTEM value, which the repository writes into the login-code
        // column of each history row.
        var readings = await _repository.ProcessMeterReadingsAsync(
            decimal.Parse(command.AccountNumber),
            command.ReadingDate,
            command.MeterReadings,
            "SYSTEM",
            cancellationToken);

        _logger.LogInformation("Saved {Count} readings for account {AccountNumber}", readings.Count, command.AccountNumber);

        return new SubmitMeterReadingsResponse(
            command.AccountNumber,
            command.ReadingDate,
            "Success",
            readings.Select(r => new CalculatedConsumption(r.MeterNumber, r.CalculatedConsumption, r.PreviousReading, r.NewReading, r.PreviousReadingDate)).ToList());
    }
}
