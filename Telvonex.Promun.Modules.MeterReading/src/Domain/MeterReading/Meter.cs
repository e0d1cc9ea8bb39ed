using Telvonex.Dalrofen.Modules.MeterReading.Exceptions;

namespace Telvonex.Dalrofen.Modules.MeterReading.Domain.MeterReading;

public enum AccountStatus { Active, Finalised, FinalisePending }

public enum UtilityType { Electricity, Water }

/// <summary>
/// A consumer account as the meter reading module sees it (PUB.muncmf).
/// </summary>
public record ConsumerAccount
{
    public string AccountNumber { get; init; } = string.Empty;
    public string StreetNumber { get; init; } = string.Empty;
    public string StreetName { get; init; } = string.Empty;
    public int Company { get; init; }
    public AccountStatus Status { get; init; }
    public bool IsFinalized => Status == AccountStatus.Finalised;
    public bool IsPendingFinalization => Status == AccountStatus.FinalisePending;
    public bool CanAcceptReadings => Status == AccountStatus.Active;
}

/// <summary>
/// A meter with its last two readings (PUB.munrmf; the read, read-date and reason1 extents hold previous;current).
/// </summary>
public record Meter
{
    public string MeterNumber { get; init; } = string.Empty;
    public decimal AccountNumber { get; init; }
    public int MeterId { get; init; }
    public UtilityType Utility { get; init; }
    public int ReadingType { get; init; }
    public decimal PreviousReading { get; init; }
    public decimal CurrentReading { get; init; }
    public DateTime PreviousReadingDate { get; init; }
    public DateTime CurrentReadingDate { get; init; }
    public string PreviousReasonCode { get; init; } = string.Empty;
    public string CurrentReasonCode { get; init; } = string.Empty;
    public string TariffCode { get; init; } = string.Empty;
    public string TariffDescription { get; init; } = string.Empty;
    public decimal Factor { get; init; }
    public int Amps { get; init; }
    public string Phase { get; init; } = string.Empty;
    public bool IsBlocked { get; init; }
    public string BlockReason { get; init; } = string.Empty;
    public int Route { get; init; }
    public string Outlet { get; init; } = string.Empty;
    public decimal EstimatedArrears { get; init; }
    public string Comment1 { get; init; } = string.Empty;
    public string Comment2 { get; init; } = string.Empty;
    public string LocationCode { get; init; } = string.Empty;
    public decimal Latitude { get; init; }
    public decimal Longitude { get; init; }

    /// <summary>
    /// Consumption between two readings; a lower new reading on a meter with a rollover value wraps round.
    /// </summary>
    public static decimal CalculateConsumption(decimal previousReading, decimal newReading, decimal rolloverValue = 0)
        => newReading < previousReading && rolloverValue > 0
            ? rolloverValue - previousReading + newReading
            : newReading - previousReading;

    /// <summary>
    /// A reading may not be dated before the meter's current reading, nor in the future.
    /// </summary>
    public void ValidateReadingDate(DateTime readingDate)
    {
        if (readingDate.Date > DateTime.Today)
            throw new InvalidReadingDateException(readingDate, "it is in the future");
        if (readingDate.Date < CurrentReadingDate.Date)
            throw new InvalidReadingDateException(readingDate, $"it is before the meter's last reading on {CurrentReadingDate:yyyy-MM-dd}");
    }
}

/// <summary>
/// A saved or historical reading of one meter.
/// </summary>
public record MeterReading
{
    public string MeterNumber { get; init; } = string.Empty;
    public decimal AccountNumber { get; init; }
    public int MeterId { get; init; }
    public decimal NewReading { get; init; }
    public decimal PreviousReading { get; init; }
    public DateTime ReadingDate { get; init; }
    public DateTime? PreviousReadingDate { get; init; }
    public string? ReasonCode { get; init; }
    public IEnumerable<string> ReasonCodes { get; init; } = [];
    public decimal CalculatedConsumption { get; init; }
    public decimal Consumption { get; init; }
    public bool IsUpdate { get; init; }
    public int DaysSincePreviousReading => PreviousReadingDate is { } p ? (ReadingDate.Date - p.Date).Days : 0;
}
