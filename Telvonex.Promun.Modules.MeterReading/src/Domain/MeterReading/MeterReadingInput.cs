namespace Telvonex.Dalrofen.Modules.MeterReading.Domain.MeterReading;

/// <summary>
/// One meter's new reading as submitted; ReasonCode is the optional reading reason (PUB.munrea code).
/// </summary>
public record MeterReadingInput(string MeterNumber, decimal NewReading, string? ReasonCode);

/// <summary>
/// Consumption worked out for one meter by a submission.
/// </summary>
public record CalculatedConsumption(
    string MeterNumber,
    decimal NewReading,
    decimal PreviousReading,
    decimal Consumption,
    DateTime ReadingDate,
    string? ReasonCode,
    DateTime? PreviousReadingDate);

/// <summary>
/// Outcome of a single-account submission.
/// </summary>
public record MeterReadingSubmissionResult(
    bool IsSuccess,
    string? ErrorMessage,
    int TotalReadings,
    IEnumerable<CalculatedConsumption> Consumptions);

/// <summary>
/// A reading row from the meter history file (PUB.munrhf).
/// </summary>
public record HistoricalReading(
    int MeterId,
    string MeterNumber,
    decimal AccountNumber,
    DateTime ReadingDate,
    decimal Reading,
    decimal Consumption,
    int Period,
    int RecordType);
