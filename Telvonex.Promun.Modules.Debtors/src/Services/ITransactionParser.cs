using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;

namespace Telvonex.Dalrofen.Modules.Debtors.Services;

/// <summary>
/// Service for parsing transaction XML data (meter readings)
/// </summary>
internal interface ITransactionParser
{
    /// <summary>
    /// Takes raw XML text as stored on the transaction and returns the meter reading details parsed
    /// from it.
    /// </summary>
    MeterReadingDetails ParseMeterReadingXml(string xmlContent);
}
