namespace Telvonex.Dalrofen.Modules.MeterReading.Features.SubmitBulkMeterReadings;

/// <summary>
/// Response for bulk meter reading submission
/// </summary>
internal record SubmitBulkMeterReadingsResponse(
    int TotalAccounts,
    int SuccessfulAccounts,
    int FailedAccounts,
    List<AccountSubmissionResult> Results);
