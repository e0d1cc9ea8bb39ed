/*
 * Submits meter readings for many accounts in one call and reports a result for each account plus
 * totals. HandleAsync walks command.AccountReadings one account at a time, awaiting
 * ProcessSingleAccountAsync for each. That method builds a SubmitMeterReadingsCommand for the
 * validation service, parses the account number, has the repository process the readings and maps
 * the returned rows to CalculatedConsumption. Failures are caught per account, so one bad account
 * becomes a failed entry and the remaining accounts are still processed.
 */
using Telvonex.Dalrofen.Modules.MeterReading.Features.SubmitMeterReadings;
using Telvonex.Dalrofen.Modules.MeterReading.Persistence;
using Telvonex.Dalrofen.Modules.MeterReading.Services;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.MeterReading.Features.SubmitBulkMeterReadings;

/// <summary>
/// Handler for processing bulk meter reading submissions
/// </summary>
internal class SubmitBulkMeterReadingsHandler : IHandler<SubmitBulkMeterReadingsCommand, SubmitBulkMeterReadingsResponse>
{
    private readonly IMeterReadingRepository _repository;
    private readonly IMeterReadingValidationService _validationService;
    private readonly ILogger<SubmitBulkMeterReadingsHandler> _logger;

    public SubmitBulkMeterReadingsHandler(
        IMeterReadingRepository repository,
        IMeterReadingValidationService validationService,
        ILogger<SubmitBulkMeterReadingsHandler> logger)
    {
        _repository = repository ?? throw new ArgumentNullException(nameof(repository));
        _validationService = validationService ?? throw new ArgumentNullException(nameof(validationService));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// Handles the bulk submission of meter readings
    /// </summary>
    public async Task<SubmitBulkMeterReadingsResponse> HandleAsync(
        SubmitBulkMeterReadingsCommand command,
        CancellationToken cancellationToken = default)
    {
        // TotalAccounts is the input count. Every result lands in exactly one of the two counters,
        // so SuccessfulAccounts plus FailedAccounts equals it. An empty input gives totals of 0, 0
        // and 0 with no results.
        var totalAccounts = command.AccountReadings.Count;
        var results = new List<AccountSubmissionResult>();
        var successCount = 0;
        var failureCount = 0;

        _logger.LogInformation(
            "Processing bulk meter reading submission for {TotalAccounts} accounts",
            totalAccounts);

        // Accounts run one after another, not in parallel, and results keep the input order, so
        // Results[i] belongs to the i-th entry of AccountReadings.
        foreach (var accountReadings in command.AccountReadings)
        {
            var accountResult = await ProcessSingleAccountAsync(
                accountReadings,
                cancellationToken);

            results.Add(accountResult);

            if (accountResult.IsSuccess)
            {
                successCount++;
            }
            else
            {
                failureCount++;
            }
        }

        var response = new SubmitBulkMeterReadingsResponse(
            TotalAccounts: totalAccounts,
            SuccessfulAccounts: successCount,
            FailedAccounts: failureCount,
            Results: results);

        _logger.LogInformation(
            "Completed bulk meter reading submission. Total: {Total}, Success: {Success}, Failed: {Failed}",
            totalAccounts,
            successCount,
            failureCount);

        return response;
    }

    /// <summary>
    /// Processes meter readings for a single account
    /// </summary>
    private async Task<AccountSubmissionResult> ProcessSingleAccountAsync(
        Telvonex.Dalrofen.Modules.MeterReading.Features.SubmitBulkMeterReadings.AccountMeterReadings accountReadings,
        CancellationToken cancellationToken)
    {
        // Everything, including the debug log and the validation call, sits inside the try, so any
        // exception becomes a failed AccountSubmissionResult instead of aborting the whole batch.
        try
        {
            _logger.LogDebug(
                "Processing readings for account: {AccountNumber} with {Count} readings",
                accountReadings.AccountNumber,
                accountReadings.Readings.Count);

            // Create a command object for the existing service
            var submitCommand = new SubmitMeterReadingsCommand(
                AccountNumber: accountReadings.AccountNumber,
                ReadingDate: accountReadings.ReadingDate,
                MeterReadings: accountReadings.Readings);

            // Validate the submission request
            await _validationService.ValidateSubmissionRequestAsync(
                submitCommand,
                cancellationToken);

            // Parse account number for repository calls
            var accountNum = decimal.Parse(accountReadings.AccountNumber);

            // Process the readings
            const string submittedBy = "SYSTEM";
            // The account number was parsed with decimal.Parse just above, after validation had
            // run. A value such as "1001" becomes 1001m, while an unparsable string throws
            // FormatException, which the catch records with ErrorCode "FormatException". All
            // readings in this call are attributed to the fixed submitter "SYSTEM".
            var calculatedConsumptions = await _repository.ProcessMeterReadingsAsync(
                accountNum,
                accountReadings.ReadingDate,
                accountReadings.Readings,
                submittedBy,
                cancellationToken);

            // Map to calculated consumption type
            var consumptions = calculatedConsumptions
                .Select(r => new CalculatedConsumption(
                    MeterNumber: r.MeterNumber,
                    ConsumptionValue: r.CalculatedConsumption,
                    PreviousReading: r.PreviousReading,
                    NewReading: r.NewReading,
                    PreviousReadingDate: r.PreviousReadingDate))
                .ToList();

            // Return success result
            var result = new AccountSubmissionResult(
                AccountNumber: accountReadings.AccountNumber,
                ReadingDate: accountReadings.ReadingDate,
                IsSuccess: true,
                Status: "Success",
                CalculatedConsumptions: consumptions);

            // The logged total is the sum of ConsumptionValue across the account's meters; for
            // example, consumptions of 12 and 30 log 42.
            _logger.LogDebug(
                "Successfully processed readings for account: {AccountNumber}. Total consumption: {TotalConsumption}",
                accountReadings.AccountNumber,
                consumptions.Sum(c => c.ConsumptionValue));

            return result;
        }
        catch (Exception ex)
        {
            // The catch also receives cancellation exceptions, so a cancelled token is recorded as
            // the current account's failure and the loop goes on to the next account. ErrorCode is
            // the exception's type name, and the failed result carries an empty consumption list.
            _logger.LogWarning(ex,
                "Failed to process readings for account: {AccountNumber}. Error: {Error}",
                accountReadings.AccountNumber,
                ex.Message);

            // Return failure result
            return new AccountSubmissionResult(
                AccountNumber: accountReadings.AccountNumber,
                ReadingDate: accountReadings.ReadingDate,
                IsSuccess: false,
                Status: "Failed",
                CalculatedConsumptions: new List<CalculatedConsumption>(),
                ErrorMessage: ex.Message,
                ErrorCode: ex.GetType().Name);
        }
    }
}
