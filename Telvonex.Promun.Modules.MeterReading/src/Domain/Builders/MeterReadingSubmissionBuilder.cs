using Microsoft.Extensions.DependencyInjection;
using Telvonex.Dalrofen.Modules.MeterReading.Domain.MeterReading;
using Telvonex.Dalrofen.Modules.MeterReading.Features.SubmitBulkMeterReadings;
using Telvonex.Dalrofen.Modules.MeterReading.Features.SubmitMeterReadings;
using Telvonex.Dalrofen.Shared.Handlers;

namespace Telvonex.Dalrofen.Modules.MeterReading.Domain.Builders;

/// <summary>
/// Collects one account's readings for one date and submits them through SubmitMeterReadingsHandler.
/// </summary>
public class MeterReadingSubmissionBuilder
{
    private string _accountNumber = string.Empty;
    /// <summary>
    /// Taken when the builder is constructed. A builder created before midnight and executed after
    /// it still submits the earlier day unless OnDate is called.
    /// </summary>
    private DateTime _readingDate = DateTime.Today;
    /// <summary>
    /// Passed into the command and reused for the result count and the reason-code lookup.
    /// ExecuteAsync never clears it, so executing the same builder twice submits the same readings
    /// again.
    /// </summary>
    private readonly List<MeterReadingInput> _readings = [];

    public MeterReadingSubmissionBuilder ForAccount(string accountNumber) { _accountNumber = accountNumber; return this; }

    public MeterReadingSubmissionBuilder OnDate(DateTime readingDate) { _readingDate = readingDate; return this; }

    public MeterReadingSubmissionBuilder WithReading(string meterNumber, decimal newReading, string? reasonCode = null)
    {
        _readings.Add(new MeterReadingInput(meterNumber, newReading, reasonCode));
        return this;
    }

    /// <summary>
    /// Validation or save failures leave as the handler's exceptions, so a returned result always
    /// has success set to true. The reading count is the number of inputs, not a count reported
    /// back by the handler.
    /// </summary>
    public async Task<MeterReadingSubmissionResult> ExecuteAsync(IServiceProvider serviceProvider, CancellationToken cancellationToken = default)
    {
        var handler = serviceProvider.GetRequiredService<IHandler<SubmitMeterReadingsCommand, SubmitMeterReadingsResponse>>();
        var response = await handler.HandleAsync(new SubmitMeterReadingsCommand(_accountNumber, _readingDate, _readings), cancellationToken);
        var consumptions = response.CalculatedConsumptions
            .Select(c => ToDomain(c, response.ReadingDate, _readings))
            .ToList();
        return new MeterReadingSubmissionResult(true, null, _readings.Count, consumptions);
    }

    /// <summary>
    /// Uses the response's reading date rather than the builder's. A meter with no matching input
    /// gets a null reason code.
    /// </summary>
    internal static Domain.MeterReading.CalculatedConsumption ToDomain(
        Features.SubmitMeterReadings.CalculatedConsumption c, DateTime readingDate, IEnumerable<MeterReadingInput> inputs)
        => new(c.MeterNumber, c.NewReading, c.PreviousReading, c.ConsumptionValue, readingDate,
            inputs.FirstOrDefault(i => i.MeterNumber == c.MeterNumber)?.ReasonCode, c.PreviousReadingDate);
}

/// <summary>
/// Collects several accounts' readings, each with its own date, and submits them through SubmitBulkMeterReadingsHandler.
/// </summary>
public class BulkMeterReadingSubmissionBuilder
{
    private readonly List<Features.SubmitBulkMeterReadings.AccountMeterReadings> _accounts = [];

    /// <summary>
    /// Accounts are submitted in the order they were added. The positional match in ExecuteAsync
    /// relies on that order.
    /// </summary>
    public BulkMeterReadingSubmissionBuilder ForAccount(string accountNumber, DateTime readingDate, List<MeterReadingInput> readings)
    {
        _accounts.Add(new Features.SubmitBulkMeterReadings.AccountMeterReadings(accountNumber, readingDate, readings));
        return this;
    }

    public async Task<BulkMeterReadingSubmissionResult> ExecuteAsync(IServiceProvider serviceProvider, CancellationToken cancellationToken = default)
    {
        var handler = serviceProvider.GetRequiredService<IHandler<SubmitBulkMeterReadingsCommand, SubmitBulkMeterReadingsResponse>>();
        var response = await handler.HandleAsync(new SubmitBulkMeterReadingsCommand(_accounts), cancellationToken);
        // Results come back in input order, so each is matched to its entry by position.
        var results = response.Results.Select((r, index) => new Domain.MeterReading.AccountSubmissionResult(
            r.AccountNumber,
            r.IsSuccess,
            r.ErrorMessage,
            r.CalculatedConsumptions
                .Select(c => MeterReadingSubmissionBuilder.ToDomain(c, r.ReadingDate,
                    _accounts[index].Readings))
                .ToList())).ToList();
        // The totals are passed on as the response reports them and are not recounted from the
        // mapped results.
        return BulkMeterReadingSubmissionResult.Create(response.TotalAccounts, response.SuccessfulAccounts, response.FailedAccounts, results);
    }
}
