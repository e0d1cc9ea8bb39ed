/*
 * Input for bulk submission: the command holds a list of per-account batches, each with its own
 * reading date.
 */
using Microsoft.Extensions.Logging;
using Dapper;
using Telvonex.Dalrofen.Modules.MeterReading.Domain.MeterReading;
using Telvonex.Dalrofen.Modules.MeterReading.Features.SubmitMeterReadings;

namespace Telvonex.Dalrofen.Modules.MeterReading.Features.SubmitBulkMeterReadings
{
    internal record SubmitBulkMeterReadingsCommand(
        List<AccountMeterReadings> AccountReadings);

    /// <summary>
    /// One ReadingDate is shared by all Readings in this batch.
    /// </summary>
    internal record AccountMeterReadings(
        string AccountNumber,
        DateTime ReadingDate,
        List<MeterReadingInput> Readings);
}
