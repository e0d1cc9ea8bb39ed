using Telvonex.Dalrofen.Modules.MeterReading.Features.SubmitMeterReadings;

namespace Telvonex.Dalrofen.Modules.MeterReading.Features.SubmitBulkMeterReadings;

/// <summary>
/// Represents the result of processing submissions for a single account
/// </summary>
internal record AccountSubmissionResult(
    string AccountNumber,
    DateTime ReadingDate,
    bool IsSuccess,
    string Status,
    List<CalculatedConsumption> CalculatedConsumptions,
    string? ErrorMessage = null,
    string? ErrorCode = null);
