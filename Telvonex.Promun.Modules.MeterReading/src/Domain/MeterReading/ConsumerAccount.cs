
/*
 * Records for a bulk meter-reading submission: AccountMeterReadings groups one account's reading
 * inputs under a single date, and each account's outcome is an AccountSubmissionResult gathered
 * into a BulkMeterReadingSubmissionResult with totals.
 */
namespace Telvonex.Dalrofen.Modules.MeterReading.Domain.MeterReading;

public record BulkMeterReadingSubmissionResult
{
    public int TotalAccounts { get; init; }
    public int SuccessfulAccounts { get; init; }
    public int FailedAccounts { get; init; }
    /// <summary>
    /// Defaults to an empty list when an initializer leaves it out.
    /// </summary>
    public List<AccountSubmissionResult> Results { get; init; } = new();

    /// <summary>
    /// Stores the counts exactly as given; it does not derive them from Results or check that they
    /// add up.
    /// </summary>
    public static BulkMeterReadingSubmissionResult Create(
        int totalAccounts,
        int successfulAccounts,
        int failedAccounts,
        List<AccountSubmissionResult> results)
    {
        return new BulkMeterReadingSubmissionResult
        {
            TotalAccounts = totalAccounts,
            SuccessfulAccounts = successfulAccounts,
            FailedAccounts = failedAccounts,
            Results = results
        };
    }
}


public record AccountSubmissionResult(
    string AccountNumber,
    bool IsSuccess,
    string? ErrorMessage,
    List<CalculatedConsumption>? Consumptions);

public record AccountMeterReadings(
    string AccountNumber,
    DateTime ReadingDate,
    List<MeterReadingInput> Readings);
