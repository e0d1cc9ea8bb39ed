/*
 * Converts meter-reading domain objects, such as meters, readings, consumer accounts and
 * submission results, into gRPC messages with no state kept between calls. Numeric readings and
 * amounts become invariant-culture strings, and nullable previous-reading dates are set only when
 * present. The single-account and bulk submission responses both build each consumption through
 * ToProtoCalculatedConsumption, with the bulk path going through ToProtoAccountSubmissionResult
 * for each account. Consumer balances are created through MoneyMapper.
 */
using System.Globalization;
using Telvonex.Dalrofen.GrpcService;
using Telvonex.Dalrofen.GrpcService.MeterReading;
using Telvonex.Dalrofen.GrpcService.Services.Mappers;

namespace Telvonex.Dalrofen.GrpcService.Services.Mappers;

/// <summary>
/// Maps MeterReading domain entities to Protocol Buffer messages.
/// </summary>
public static class MeterReadingMapper
{
    /// <summary>
    /// Readings, Factor and EstimatedArrears are formatted as "F2" invariant strings, while
    /// Latitude and Longitude keep six decimals, so 12.5 becomes "12.500000". AccountNumber uses
    /// "F0" with no culture argument, which gives no decimal places. Both reading dates are
    /// converted without a null check.
    /// </summary>
    public static MeterRecord ToProtoMeterRecord(Modules.MeterReading.Domain.MeterReading.Meter meter)
    {
        return new MeterRecord
        {
            MeterNumber = meter.MeterNumber,
            AccountNumber = meter.AccountNumber.ToString("F0"),
            MeterId = meter.MeterId,
            UtilityType = meter.Utility.ToString(),
            ReadingType = meter.ReadingType.ToString(),
            PreviousReading = meter.PreviousReading.ToString("F2", CultureInfo.InvariantCulture),
            CurrentReading = meter.CurrentReading.ToString("F2", CultureInfo.InvariantCulture),
            PreviousReadingDate = TimestampMapper.ToProto(meter.PreviousReadingDate),
            CurrentReadingDate = TimestampMapper.ToProto(meter.CurrentReadingDate),
            PreviousReasonCode = meter.PreviousReasonCode,
            CurrentReasonCode = meter.CurrentReasonCode,
            TariffCode = meter.TariffCode,
            TariffDescription = meter.TariffDescription,
            Factor = meter.Factor.ToString("F2", CultureInfo.InvariantCulture),
            Amps = meter.Amps,
            Phase = meter.Phase,
            IsBlocked = meter.IsBlocked,
            BlockReason = meter.BlockReason,
            Route = meter.Route,
            Outlet = meter.Outlet,
            EstimatedArrears = meter.EstimatedArrears.ToString("F2", CultureInfo.InvariantCulture),
            Comment1 = meter.Comment1,
            Comment2 = meter.Comment2,
            LocationCode = meter.LocationCode,
            Latitude = meter.Latitude.ToString("F6", CultureInfo.InvariantCulture),
            Longitude = meter.Longitude.ToString("F6", CultureInfo.InvariantCulture)
        };
    }

    /// <summary>
    /// A null ReasonCode becomes an empty string, and PreviousReadingDate is set only when present.
    /// The separate ReasonCodes list is copied entry by entry in order, after the single code.
    /// </summary>
    public static MeterReadingRecord ToProtoMeterReadingRecord(Modules.MeterReading.Domain.MeterReading.MeterReading reading)
    {
        var record = new MeterReadingRecord
        {
            MeterNumber = reading.MeterNumber,
            NewReading = reading.NewReading.ToString("F2", CultureInfo.InvariantCulture),
            PreviousReading = reading.PreviousReading.ToString("F2", CultureInfo.InvariantCulture),
            ReadingDate = TimestampMapper.ToProto(reading.ReadingDate),
            ReasonCode = reading.ReasonCode ?? string.Empty,
            AccountNumber = reading.AccountNumber.ToString("F0"),
            CalculatedConsumption = reading.CalculatedConsumption.ToString("F2", CultureInfo.InvariantCulture),
            MeterId = reading.MeterId,
            IsUpdate = reading.IsUpdate,
            Consumption = reading.Consumption.ToString("F2", CultureInfo.InvariantCulture),
            DaysSincePreviousReading = reading.DaysSincePreviousReading
        };

        if (reading.PreviousReadingDate.HasValue)
        {
            record.PreviousReadingDate = TimestampMapper.ToProto(reading.PreviousReadingDate.Value);
        }

        foreach (var code in reading.ReasonCodes)
        {
            record.ReasonCodes.Add(code);
        }

        return record;
    }

    /// <summary>
    /// IsBlocked is always the inverse of CanAcceptReadings. In BlockReason, finalization takes
    /// precedence: an account both finalized and pending gives "Account finalized", and one that is
    /// neither gives an empty string. Both balances are always zero in "ZWG". Because that currency
    /// is passed in explicitly, MoneyMapper's configured default is not used, and each amount reads
    /// "0.00".
    /// </summary>
    public static ConsumerAccount ToProtoConsumerAccount(Modules.MeterReading.Domain.MeterReading.ConsumerAccount account)
    {
        return new ConsumerAccount
        {
            AccountNumber = account.AccountNumber,
            AccountName = string.Empty, // Not available in current domain
            Address1 = account.StreetNumber,
            Address2 = account.StreetName,
            Address3 = string.Empty, // Not available in current domain
            PostalCode = string.Empty, // Not available in current domain
            CanAcceptReadings = account.CanAcceptReadings,
            IsBlocked = !account.CanAcceptReadings,
            BlockReason = account.IsFinalized ? "Account finalized" : account.IsPendingFinalization ? "Pending finalization" : string.Empty,
            CurrentBalance = MoneyMapper.ToProtoMoney(0, "ZWG"),
            Arrears = MoneyMapper.ToProtoMoney(0, "ZWG")
        };
    }

    /// <summary>
    /// The success flag and the total are copied as reported. Each consumption is built by
    /// ToProtoCalculatedConsumption, the same method the bulk path uses for each account.
    /// </summary>
    public static SubmitReadingResponse ToProtoSubmitReadingResponse(Modules.MeterReading.Domain.MeterReading.MeterReadingSubmissionResult result)
    {
        var response = new SubmitReadingResponse
        {
            IsSuccess = result.IsSuccess,
            ErrorMessage = result.ErrorMessage ?? string.Empty,
            TotalReadings = result.TotalReadings
        };

        foreach (var consumption in result.Consumptions)
        {
            response.Consumptions.Add(ToProtoCalculatedConsumption(consumption));
        }

        return response;
    }

    /// <summary>
    /// The three figures are "F2" invariant strings. A missing PreviousReadingDate leaves the field
    /// unset, and a null ReasonCode becomes an empty string.
    /// </summary>
    public static CalculatedConsumption ToProtoCalculatedConsumption(Modules.MeterReading.Domain.MeterReading.CalculatedConsumption consumption)
    {
        var result = new CalculatedConsumption
        {
            MeterNumber = consumption.MeterNumber,
            NewReading = consumption.NewReading.ToString("F2", CultureInfo.InvariantCulture),
            PreviousReading = consumption.PreviousReading.ToString("F2", CultureInfo.InvariantCulture),
            Consumption = consumption.Consumption.ToString("F2", CultureInfo.InvariantCulture),
            ReadingDate = TimestampMapper.ToProto(consumption.ReadingDate),
            ReasonCode = consumption.ReasonCode ?? string.Empty
        };

        if (consumption.PreviousReadingDate.HasValue)
        {
            result.PreviousReadingDate = TimestampMapper.ToProto(consumption.PreviousReadingDate.Value);
        }

        return result;
    }

    /// <summary>
    /// The three account counts are copied as given and are not recounted from Results. Each
    /// per-account result is then mapped in order.
    /// </summary>
    public static SubmitBulkReadingsResponse ToProtoSubmitBulkReadingsResponse(Modules.MeterReading.Domain.MeterReading.BulkMeterReadingSubmissionResult result)
    {
        var response = new SubmitBulkReadingsResponse
        {
            TotalAccounts = result.TotalAccounts,
            SuccessfulAccounts = result.SuccessfulAccounts,
            FailedAccounts = result.FailedAccounts
        };

        foreach (var accountResult in result.Results)
        {
            response.Results.Add(ToProtoAccountSubmissionResult(accountResult));
        }

        return response;
    }

    /// <summary>
    /// A null ErrorMessage becomes an empty string, and each consumption goes through the shared
    /// ToProtoCalculatedConsumption.
    /// </summary>
    public static AccountSubmissionResult ToProtoAccountSubmissionResult(Modules.MeterReading.Domain.MeterReading.AccountSubmissionResult result)
    {
        var mapped = new AccountSubmissionResult
        {
            AccountNumber = result.AccountNumber,
            IsSuccess = result.IsSuccess,
            ErrorMessage = result.ErrorMessage ?? string.Empty
        };

        foreach (var consumption in result.Consumptions)
        {
            mapped.Consumptions.Add(ToProtoCalculatedConsumption(consumption));
        }

        return mapped;
    }
}
