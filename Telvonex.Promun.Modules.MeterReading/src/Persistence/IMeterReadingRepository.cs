using Telvonex.Dalrofen.Modules.MeterReading.Domain.MeterReading;

namespace Telvonex.Dalrofen.Modules.MeterReading.Persistence;

/// <summary>
/// Reads and writes consumer accounts, meters and their readings (inc database).
/// </summary>
internal interface IMeterReadingRepository
{
    Task<ConsumerAccount?> GetConsumerAccountAsync(decimal accountNumber, CancellationToken cancellationToken = default);

    /// <summary>Throws AccountNotFoundException when the account does not exist.</summary>
    Task ValidateConsumerAccountAsync(decimal accountNumber, CancellationToken cancellationToken = default);

    /// <summary>Throws MeterNotFoundException when the meter is not on the account.</summary>
    Task ValidateMeterAsync(string meterNumber, decimal accountNumber, CancellationToken cancellationToken = default);

    Task<List<Meter>> GetMetersForAccountAsync(decimal accountNumber, CancellationToken cancellationToken = default);

    /// <summary>Readings of one meter, most recent first.</summary>
    Task<List<Domain.MeterReading.MeterReading>> GetRecentReadingsAsync(decimal accountNumber, string meterNumber, CancellationToken cancellationToken = default);

    Task<List<HistoricalReading>> GetArchivedHistoryAsync(int meterId, DateTime startDate, DateTime endDate, CancellationToken cancellationToken = default);

    Task<bool> ReasonCodeExistsAsync(int code, CancellationToken cancellationToken = default);

    /// <summary>Saves each reading on its meter and in the history file, and returns the readings with their consumption.</summary>
    Task<List<Domain.MeterReading.MeterReading>> ProcessMeterReadingsAsync(
        decimal accountNumber,
        DateTime readingDate,
        List<MeterReadingInput> readings,
        string submittedBy,
        CancellationToken cancellationToken = default);
}
