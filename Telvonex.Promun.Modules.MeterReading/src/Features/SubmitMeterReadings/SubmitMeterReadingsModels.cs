/*
 * Response shape for a meter-reading submission, pairing account, reading date and status with a
 * list of calculated consumptions.
 */
using Dapper;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.MeterReading.Features.SubmitMeterReadings
{
    internal record SubmitMeterReadingsResponse(
        string AccountNumber,
        DateTime ReadingDate,
        string Status,
        List<CalculatedConsumption> CalculatedConsumptions);

    /// <summary>
    /// When omitted, both readings default to 0 and the previous date to null.
    /// </summary>
    internal record CalculatedConsumption(
        string MeterNumber,
        decimal ConsumptionValue,
        decimal PreviousReading = 0,
        decimal NewReading = 0,
        DateTime? PreviousReadingDate = null);
}
