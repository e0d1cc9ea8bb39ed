/*
 * Checks a single-account submission in a fixed order and stops at the first failure. It parses
 * the account number, loads the account, and rejects finalised accounts before pending ones. Then,
 * for each reading in list order, it finds the meter, checks the date and checks any reason code.
 * Meters are loaded once per submission and matched in memory, and an empty reading list passes
 * once the account checks succeed.
 */
using System.Globalization;
using Telvonex.Dalrofen.Modules.MeterReading.Exceptions;
using Telvonex.Dalrofen.Modules.MeterReading.Features.SubmitMeterReadings;
using Telvonex.Dalrofen.Modules.MeterReading.Persistence;

namespace Telvonex.Dalrofen.Modules.MeterReading.Services;

internal interface IMeterReadingValidationService
{
    /// <summary>Throws the module's exception for the first rule the submission breaks.</summary>
    Task ValidateSubmissionRequestAsync(SubmitMeterReadingsCommand command, CancellationToken cancellationToken = default);
}

/// <summary>
/// A submission needs an existing account that can accept readings, meters of that account dated
/// no earlier than their last reading, and known reason codes.
/// </summary>
internal class MeterReadingValidationService : IMeterReadingValidationService
{
    private readonly IMeterReadingRepository _repository;

    public MeterReadingValidationService(IMeterReadingRepository repository) => _repository = repository;

    public async Task ValidateSubmissionRequestAsync(SubmitMeterReadingsCommand command, CancellationToken cancellationToken = default)
    {
        // Text that is not a number is reported as a missing account rather than as a format
        // error.
        if (!decimal.TryParse(command.AccountNumber, NumberStyles.Number, CultureInfo.InvariantCulture, out var accountNumber))
            throw new AccountNotFoundException(command.AccountNumber);

        var account = await _repository.GetConsumerAccountAsync(accountNumber, cancellationToken)
            ?? throw new AccountNotFoundException(command.AccountNumber);
        if (account.IsFinalized) throw new AccountFinalizedException(command.AccountNumber);
        if (account.IsPendingFinalization) throw new AccountPendingFinalizationException(command.AccountNumber);

        var meters = await _repository.GetMetersForAccountAsync(accountNumber, cancellationToken);
        foreach (var reading in command.MeterReadings)
        {
            // Meter numbers are matched by exact, case-sensitive string comparison.
            var meter = meters.FirstOrDefault(m => m.MeterNumber == reading.MeterNumber)
                ?? throw new MeterNotFoundException(reading.MeterNumber, command.AccountNumber);
            meter.ValidateReadingDate(command.ReadingDate);

            // A null reason code skips this check. A non-numeric code such as "AB" fails without a
            // database call, because && stops at the failed parse.
            if (reading.ReasonCode is { } reasonCode
                && !(int.TryParse(reasonCode, out var code) && await _repository.ReasonCodeExistsAsync(code, cancellationToken)))
                throw new InvalidReasonCodeException(reasonCode);
        }
    }
}
