/*
 * Dapper queries that read accounts, meters, reason codes and reading history, and that write new
 * readings. Every query uses positional ? placeholders, so the members of each anonymous parameter
 * object must stay in the same order as the placeholders. Meter rows from both meter queries pass
 * through ToMeter. ToMeter's previous and current values feed ProcessMeterReadingsAsync, which,
 * inside one transaction, updates the meter row and replaces the day's history row for each input.
 */
using System.Data;
using System.Globalization;
using Dapper;
using Microsoft.Extensions.Logging;
using Telvonex.Dalrofen.Contracts.Configuration;
using Telvonex.Dalrofen.Modules.MeterReading.Domain.MeterReading;
using Telvonex.Dalrofen.Modules.MeterReading.Exceptions;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Entities.Inc;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Modules.MeterReading.Persistence;

/// <summary>
/// Meter reading persistence over PUB.muncmf, PUB.munrmf, PUB.munrhf and PUB.munrea. On munrmf the
/// "read", "read-date" and "reason1" extents hold the previous and the current reading, in that order.
/// </summary>
internal class MeterReadingRepository : IMeterReadingRepository
{
    /// <summary>
    /// The aliases turn hyphenated column names into underscore names that match the Munrmf
    /// properties Dapper fills. Both meter queries share this list, so ToMeter always receives the
    /// same columns.
    /// </summary>
    private const string MeterColumns = @"""acc"" AS acc, ""meter-no"" AS meter_no, ""meter-id"" AS meter_id, ""ew"" AS ew,
    ""type"" AS type, ""tarif"" AS tarif, ""factor"" AS factor, ""read"" AS read, ""read-date"" AS read_date,
    ""reason1"" AS reason1, ""route"" AS route, ""outlet"" AS outlet, ""meter-blocked"" AS meter_blocked,
    ""block-reason"" AS block_reason, ""amps"" AS amps, ""phase"" AS phase, ""est-amt"" AS est_amt,
    ""Comment1"" AS Comment1, ""Comment2"" AS Comment2, ""lattitude"" AS lattitude, ""longitude"" AS longitude,
    ""location-code"" AS location_code";

    private readonly IConnectionManager _connectionManager;
    private readonly PromunConfiguration _configuration;
    private readonly ILogger<MeterReadingRepository> _logger;

    public MeterReadingRepository(IConnectionManager connectionManager, PromunConfiguration configuration, ILogger<MeterReadingRepository> logger)
    {
        _connectionManager = connectionManager;
        _configuration = configuration;
        _logger = logger;
    }

    public async Task<ConsumerAccount?> GetConsumerAccountAsync(decimal accountNumber, CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(Muncmf.GetDatabaseName());
        // Filters by the configured company as well as the account, so the same account number
        // under another company is not found.
        var row = await connection.QuerySingleOrDefaultAsync<Muncmf>(
            $@"SELECT ""acc"" AS acc, ""st-no"" AS st_no, ""st-name"" AS st_name, ""company"" AS company, ""active"" AS active
FROM {Muncmf.GetTableName()} WHERE ""company"" = ? AND ""acc"" = ?",
            new { company = _configuration.Company, accountNumber });
        if (row == null) return null;
        return new ConsumerAccount
        {
            AccountNumber = row.acc.ToString("F0", CultureInfo.InvariantCulture),
            StreetNumber = row.st_no ?? string.Empty,
            StreetName = row.st_name ?? string.Empty,
            Company = row.company,
            // active: 1 active, 0 finalised, any other value finalisation pending.
            Status = row.active switch { 1 => AccountStatus.Active, 0 => AccountStatus.Finalised, _ => AccountStatus.FinalisePending }
        };
    }

    /// <summary>
    /// Reuses the full account lookup and throws only when it returns null. An existing finalised
    /// account passes.
    /// </summary>
    public async Task ValidateConsumerAccountAsync(decimal accountNumber, CancellationToken cancellationToken = default)
    {
        if (await GetConsumerAccountAsync(accountNumber, cancellationToken) == null)
            throw new AccountNotFoundException(accountNumber.ToString("F0", CultureInfo.InvariantCulture));
    }

    public async Task ValidateMeterAsync(string meterNumber, decimal accountNumber, CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(Munrmf.GetDatabaseName());
        // Runs without a transaction. ProcessMeterReadingsAsync does its own lookup inside its
        // transaction.
        if (await GetMeterRowAsync(connection, null, accountNumber, meterNumber) == null)
            throw new MeterNotFoundException(meterNumber, accountNumber.ToString("F0", CultureInfo.InvariantCulture));
    }

    public async Task<List<Meter>> GetMetersForAccountAsync(decimal accountNumber, CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(Munrmf.GetDatabaseName());
        var rows = await connection.QueryAsync<Munrmf>(
            $@"SELECT {MeterColumns} FROM {Munrmf.GetTableName()} WHERE ""company"" = ? AND ""acc"" = ? ORDER BY ""meter-no""",
            new { company = _configuration.Company, accountNumber });
        return rows.Select(ToMeter).ToList();
    }

    public async Task<List<Domain.MeterReading.MeterReading>> GetRecentReadingsAsync(decimal accountNumber, string meterNumber, CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(Munrhf.GetDatabaseName());
        // Returns every history row for the meter, newest first, with no row limit.
        var rows = (await connection.QueryAsync<Munrhf>(
            $@"SELECT ""meter-id"" AS meter_id, ""read-date"" AS read_date, ""meter-no"" AS meter_no, ""acc"" AS acc,
    ""reading"" AS reading, ""consum"" AS consum
FROM {Munrhf.GetTableName()} WHERE ""company"" = ? AND ""acc"" = ? AND ""meter-no"" = ?
ORDER BY ""read-date"" DESC",
            new { company = _configuration.Company, accountNumber, meterNumber })).ToList();

        return rows.Select((row, i) =>
        {
            // Because rows run newest first, rows[i + 1] is the next older reading and serves as
            // this row's previous one.
            var previous = i + 1 < rows.Count ? rows[i + 1] : null;
            // The oldest row has no older neighbour, so its previous reading is rebuilt as its own
            // reading minus its stored consumption. Example: rows 150, 120 and 100 with consum 30,
            // 20 and 15 give previous readings 120, 100 and 85. The last row has no previous date.
            var previousReading = previous?.reading ?? row.reading - row.consum;
            // CalculatedConsumption is recomputed from the derived previous reading, while
            // Consumption keeps the stored consum, so the two can differ.
            return new Domain.MeterReading.MeterReading
            {
                MeterNumber = row.meter_no,
                AccountNumber = row.acc,
                MeterId = row.meter_id,
                NewReading = row.reading,
                PreviousReading = previousReading,
                ReadingDate = row.read_date,
                PreviousReadingDate = previous?.read_date,
                CalculatedConsumption = Meter.CalculateConsumption(previousReading, row.reading),
                Consumption = row.consum
            };
        }).ToList();
    }

    public async Task<List<HistoricalReading>> GetArchivedHistoryAsync(int meterId, DateTime startDate, DateTime endDate, CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(Munrhf.GetDatabaseName());
        // Selects by meter id only, not by company or account. Both bounds are cut to their date
        // and compared inclusively, and rows come back oldest first.
        var rows = await connection.QueryAsync<Munrhf>(
            $@"SELECT ""meter-id"" AS meter_id, ""read-date"" AS read_date, ""meter-no"" AS meter_no, ""acc"" AS acc,
    ""reading"" AS reading, ""consum"" AS consum, ""period"" AS period, ""record-type"" AS record_type
FROM {Munrhf.GetTableName()} WHERE ""meter-id"" = ? AND ""read-date"" >= ? AND ""read-date"" <= ?
ORDER BY ""read-date""",
            new { meterId, startDate = startDate.Date, endDate = endDate.Date });
        return rows.Select(r => new HistoricalReading(r.meter_id, r.meter_no, r.acc, r.read_date, r.reading, r.consum, r.period, r.record_type)).ToList();
    }

    public async Task<bool> ReasonCodeExistsAsync(int code, CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Munrea>());
        // Counts matching rows, so duplicate codes still yield true.
        return await connection.ExecuteScalarAsync<int>(
            $@"SELECT COUNT(*) FROM {TableMetadataExtensions.GetTableName<Munrea>()} WHERE ""code"" = ?", new { code }) > 0;
    }

    public async Task<List<Domain.MeterReading.MeterReading>> ProcessMeterReadingsAsync(
        decimal accountNumber,
        DateTime readingDate,
        List<MeterReadingInput> readings,
        string submittedBy,
        CancellationToken cancellationToken = default)
    {
        // The reads, updates and history writes all share this connection and transaction. An
        // exception before Commit disposes the transaction uncommitted, which rolls back every
        // meter already processed in this call.
        using var connection = await _connectionManager.GetConnectionAsync(Munrmf.GetDatabaseName());
        using var transaction = connection.BeginTransaction();
        var saved = new List<Domain.MeterReading.MeterReading>();
        // The time of day is dropped, so the same-day check and the history key compare whole
        // dates.
        var date = readingDate.Date;

        foreach (var input in readings)
        {
            // Read inside the transaction. If the same meter appears twice in one call, the second
            // pass sees the first pass's update and counts as a same-day update. A missing meter
            // aborts the whole batch.
            var row = await GetMeterRowAsync(connection, transaction, accountNumber, input.MeterNumber)
                ?? throw new MeterNotFoundException(input.MeterNumber, accountNumber.ToString("F0", CultureInfo.InvariantCulture));
            var meter = ToMeter(row);

            // A second reading on the meter's current reading date replaces that reading.
            var isUpdate = meter.CurrentReadingDate.Date == date;
            // Example: stored reads are 100 then 120, with the current date day D. A new reading
            // of 130 on day D keeps 100 as the previous reading and writes "100;130". A new
            // reading of 130 on a later day shifts 120 into previous and writes "120;130".
            var previousReading = isUpdate ? meter.PreviousReading : meter.CurrentReading;
            var previousDate = isUpdate ? meter.PreviousReadingDate : meter.CurrentReadingDate;
            var previousReason = isUpdate ? meter.PreviousReasonCode : meter.CurrentReasonCode;
            var consumption = Meter.CalculateConsumption(previousReading, input.NewReading);

            // Each extent column is rewritten as exactly two values joined by ';', previous first,
            // so any older values in that column are dropped. ToMeter turns a previous reason code
            // of 0 into an empty string, which is written back as "0". A null input reason also
            // becomes "0".
            await connection.ExecuteAsync(
                $@"UPDATE {Munrmf.GetTableName()} SET ""read"" = ?, ""read-date"" = ?, ""reason1"" = ?, ""consum"" = ?
WHERE ""company"" = ? AND ""acc"" = ? AND ""meter-no"" = ?",
                new
                {
                    read = string.Join(';', previousReading.ToString(CultureInfo.InvariantCulture), input.NewReading.ToString(CultureInfo.InvariantCulture)),
                    readDate = string.Join(';', FormatDate(previousDate), FormatDate(date)),
                    reason = string.Join(';', previousReason == string.Empty ? "0" : previousReason, input.ReasonCode ?? "0"),
                    consumption,
                    company = _configuration.Company,
                    accountNumber,
                    meterNumber = input.MeterNumber
                },
                transaction);

            // Deletes any history row for this meter and day before inserting, so resubmitting on
            // the same day leaves a single row with the latest value.
            await connection.ExecuteAsync(
                $@"DELETE FROM {Munrhf.GetTableName()} WHERE ""meter-id"" = ? AND ""read-date"" = ?",
                new { meterId = meter.MeterId, date },
                transaction);
            // Meter number, account and company are stored with each history row, and
            // GetRecentReadingsAsync filters on them.
            await connection.ExecuteAsync(
                $@"INSERT INTO {Munrhf.GetTableName()} (""meter-id"", ""read-date"", ""meter-no"", ""acc"", ""reading"", ""consum"", ""company"", ""login-code"")
VALUES (?, ?, ?, ?, ?, ?, ?, ?)",
                new { meterId = meter.MeterId, date, meterNumber = input.MeterNumber, accountNumber, reading = input.NewReading, consumption, company = _configuration.Company, submittedBy },
                transaction);

            // A MinValue previous date, which ToMeter yields when fewer than two dates are stored,
            // is returned as null.
            saved.Add(new Domain.MeterReading.MeterReading
            {
                MeterNumber = input.MeterNumber,
                AccountNumber = accountNumber,
                MeterId = meter.MeterId,
                NewReading = input.NewReading,
                PreviousReading = previousReading,
                ReadingDate = date,
                PreviousReadingDate = previousDate == DateTime.MinValue ? null : previousDate,
                ReasonCode = input.ReasonCode,
                ReasonCodes = input.ReasonCode is null ? [] : [input.ReasonCode],
                CalculatedConsumption = consumption,
                Consumption = consumption,
                IsUpdate = isUpdate
            });
        }

        // Commits only after every input has succeeded, so the batch is all or nothing.
        transaction.Commit();
        _logger.LogDebug("Saved {Count} readings for account {AccountNumber} on {Date}", saved.Count, accountNumber, date);
        return saved;
    }

    /// <summary>
    /// The optional transaction lets ProcessMeterReadingsAsync run this lookup inside its own
    /// transaction. QuerySingleOrDefaultAsync returns null when no row matches and throws when the
    /// key matches more than one.
    /// </summary>
    private async Task<Munrmf?> GetMeterRowAsync(IDbConnection connection, IDbTransaction? transaction, decimal accountNumber, string meterNumber)
        => await connection.QuerySingleOrDefaultAsync<Munrmf>(
            $@"SELECT {MeterColumns} FROM {Munrmf.GetTableName()} WHERE ""company"" = ? AND ""acc"" = ? AND ""meter-no"" = ?",
            new { company = _configuration.Company, accountNumber, meterNumber },
            transaction);

    /// <summary>
    /// DateTime.MinValue stands for a missing date and is written as "?". Other dates use invariant
    /// yyyy-MM-dd, so the stored text does not depend on the server culture.
    /// </summary>
    private static string FormatDate(DateTime date) => date == DateTime.MinValue ? "?" : date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

    private static Meter ToMeter(Munrmf m)
    {
        var reads = m.readValues;
        var dates = m.read_dateValues;
        var reasons = m.reason1Values;
        // The last value in each list is current and the one before it is previous. With fewer
        // values, the missing side takes the type's default: reads [120] give previous 0 and
        // current 120, no dates give MinValue, and reason code 0 becomes an empty string.
        T Previous<T>(List<T> values) => values.Count > 1 ? values[^2] : default!;
        T Current<T>(List<T> values) => values.Count > 0 ? values[^1] : default!;
        string Reason(int code) => code == 0 ? string.Empty : code.ToString(CultureInfo.InvariantCulture);

        // Utility is Water only for an ew value of W in either case; every other value, including
        // null, maps to Electricity.
        return new Meter
        {
            MeterNumber = m.meter_no ?? string.Empty,
            AccountNumber = m.acc,
            MeterId = m.meter_id,
            Utility = string.Equals(m.ew, "W", StringComparison.OrdinalIgnoreCase) ? UtilityType.Water : UtilityType.Electricity,
            ReadingType = m.type,
            PreviousReading = Previous(reads),
            CurrentReading = Current(reads),
            PreviousReadingDate = Previous(dates),
            CurrentReadingDate = Current(dates),
            PreviousReasonCode = Reason(Previous(reasons)),
            CurrentReasonCode = Reason(Current(reasons)),
            TariffCode = m.tarif.ToString(CultureInfo.InvariantCulture),
            Factor = m.factor,
            Amps = m.amps,
            Phase = m.phase ?? string.Empty,
            IsBlocked = m.meter_blocked,
            BlockReason = m.block_reason ?? string.Empty,
            Route = m.route,
            Outlet = m.outlet ?? string.Empty,
            EstimatedArrears = m.est_amt,
            Comment1 = m.Comment1 ?? string.Empty,
            Comment2 = m.Comment2 ?? string.Empty,
            LocationCode = m.location_code ?? string.Empty,
            Latitude = m.lattitude,
            Longitude = m.longitude
        };
    }
}
