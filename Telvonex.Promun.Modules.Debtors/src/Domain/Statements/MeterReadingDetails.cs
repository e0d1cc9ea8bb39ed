namespace Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;

/// <summary>
/// Meter reading details parsed from a transaction's XML description.
/// </summary>
public record MeterReadingDetails
{
    public string TariffCode { get; init; } = string.Empty;
    public string MeterNumber { get; init; } = string.Empty;
    public string PreviousReading { get; init; } = string.Empty;
    public string CurrentReading { get; init; } = string.Empty;
    public string TotalConsumption { get; init; } = string.Empty;
    public List<ReadingTier> Tiers { get; init; } = [];
}
