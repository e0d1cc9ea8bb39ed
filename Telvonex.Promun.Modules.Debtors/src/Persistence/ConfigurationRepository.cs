/*
 * Reads debtors configuration from several tables through Dapper queries. Each method asks the
 * connection manager for a connection to the database named by the table's metadata and disposes
 * it when it returns. Table and column names come from entity metadata, so the SQL text is built
 * at run time while values go in as parameters. Currency rates come from one of two tables, chosen
 * per call by the rate source in the debtors currency context, and both are mapped to the same
 * rate record. Billing periods are YYYYMM integers from munthf, filtered by the configured company
 * and turned into month-long cycles by one shared helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Dapper;
using Telvonex.Dalrofen.Shared.Configuration;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Entities.Inc;
using Telvonex.Dalrofen.Shared.Entities.Exd;
using Telvonex.Dalrofen.Shared.Entities.Promun;
using Telvonex.Dalrofen.Shared.Metadata;
using Telvonex.Dalrofen.Contracts.Configuration;
using Microsoft.Extensions.Logging;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Enquiry;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;

namespace Telvonex.Dalrofen.Modules.Debtors.Persistence;

/// <summary>
/// Repository for accessing debtors configuration, currency rates, and billing cycle settings
/// </summary>
internal class ConfigurationRepository : IConfigurationRepository
{
    /// <summary>
    /// Initializes a new instance of the ConfigurationRepository class
    /// </summary>
    public ConfigurationRepository(
        IConnectionManager connectionManager,
        PromunConfiguration configuration,
        IDebtorsCurrencyContextProvider currencyContext,
        ILogger<ConfigurationRepository> logger)
    {
        // Every dependency is required, so a null one fails construction at once rather than at
        // the first query.
        _connectionManager = connectionManager ?? throw new ArgumentNullException(nameof(connectionManager));
        _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        _currencyContext = currencyContext ?? throw new ArgumentNullException(nameof(currencyContext));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// Gets company configuration from procof table
    /// </summary>
    public async Task<CompanyConfiguration?> GetCompanyConfigurationAsync(CancellationToken cancellationToken = default)
    {
        // The connection is disposed when the method returns, so each call opens and releases its
        // own.
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Procof>()).ConfigureAwait(false);
        // SUBSTRING cuts each column to a fixed width before it reaches the entity, for example
        // the postal code to 8 characters. The aliases match the Procof property names, which is
        // how Dapper maps them.
        var sql = $@"SELECT
    SUBSTRING({Procof.Columns.cof_desc}, 1, 60) AS {nameof(Procof.cof_desc)},
    SUBSTRING({Procof.Columns.addr1}, 1, 60) AS {nameof(Procof.addr1)},
    SUBSTRING({Procof.Columns.addr2}, 1, 50) AS {nameof(Procof.addr2)},
    SUBSTRING({Procof.Columns.addr3}, 1, 50) AS {nameof(Procof.addr3)},
    SUBSTRING({Procof.Columns.pcode}, 1, 8) AS {nameof(Procof.pcode)},
    SUBSTRING({Procof.Columns.vat_reg_no}, 1, 30) AS {nameof(Procof.vat_reg_no)}
FROM {TableMetadataExtensions.GetTableName<Procof>()}";

        _logger.LogDebug("Getting company configuration");
        // QuerySingleOrDefault returns null on an empty table and throws if the table holds more
        // than one row, so exactly one company row is expected.
        var procof = await connection.QuerySingleOrDefaultAsync<Procof>(sql).ConfigureAwait(false);

        // An empty procof table yields null, which ValidateConfigurationAsync reports as an error.
        if (procof == null)
        {
            return null;
        }

        return new CompanyConfiguration
        {
            Name = procof.cof_desc,
            Address1 = procof.addr1,
            Address2 = procof.addr2,
            Address3 = procof.addr3,
            PostalCode = procof.pcode,
            VatRegistrationNumber = procof.vat_reg_no
        };
    }

    /// <summary>
    /// Gets parameter value from incparm table
    /// </summary>
    public async Task<string?> GetParameterValueAsync(string label, CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Incparm>()).ConfigureAwait(false);
        // The value is looked up by exact label. One row per label is expected, since
        // QuerySingleOrDefault throws on duplicates.
        var sql = $@"SELECT
    {Incparm.Columns.incvalue} AS {nameof(Incparm.incvalue)}
FROM {TableMetadataExtensions.GetTableName<Incparm>()}
WHERE {Incparm.Columns.inclabel} = ?";

        _logger.LogDebug("Getting parameter value for label: {Label}", label);
        var incparmValue = await connection.QuerySingleOrDefaultAsync<Incparm>(sql, new { label }).ConfigureAwait(false);
        // Null covers both a missing label and a row whose value is null, and callers cannot tell
        // the two apart.
        return incparmValue?.incvalue;
    }

    /// <summary>
    /// Gets base currency code from the debtors currency context
    /// </summary>
    public async Task<string> GetBaseCurrencyCodeAsync(CancellationToken cancellationToken = default)
    {
        // The base currency comes from the currency context, not from a table read here;
        // ResolvedFrom is only logged to show where the context found it.
        var context = await _currencyContext.GetAsync(cancellationToken).ConfigureAwait(false);
        _logger.LogDebug("Debtors base currency {Currency} ({Source})", context.DebtorsBaseCurrency, context.ResolvedFrom);
        return context.DebtorsBaseCurrency;
    }

    /// <summary>
    /// Gets all currency rates from either procur or munrates, based on configuration
    /// </summary>
    public async Task<IReadOnlyList<CurrencyRateInfo>> GetAllCurrencyRatesAsync(CancellationToken cancellationToken = default)
    {
        var context = await _currencyContext.GetAsync(cancellationToken).ConfigureAwait(false);

        // The source is chosen on each call from the context, so the same repository serves either
        // rate table.
        if (context.RateSource == DebtorsRateSource.Munrates)
        {
            return await ReadMunratesAsync(context, cancellationToken).ConfigureAwait(false);
        }

        return await ReadProcurAsync(cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Reads the currency rates from procur
    /// </summary>
    private async Task<IReadOnlyList<CurrencyRateInfo>> ReadProcurAsync(CancellationToken cancellationToken)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Procur>()).ConfigureAwait(false);
        // Currency codes are cut to 12 characters here, against 16 in the munrates query; the
        // aliases match the ProcurRateRow property names.
        var sql = $@"SELECT
    SUBSTRING({Procur.Columns.cur_code}, 1, 12) AS cur_code,
    SUBSTRING({Procur.Columns.description}, 1, 60) AS description,
    SUBSTRING({Procur.Columns.@base}, 1, 2) AS base_flag,
    {Procur.Columns.rate} AS rate,
    {Procur.Columns.date} AS rate_date
FROM {TableMetadataExtensions.GetTableName<Procur>()}";

        _logger.LogDebug("Getting all currency rates from procur");
        var rows = await connection.QueryAsync<ProcurRateRow>(sql).ConfigureAwait(false);
        // Text fields are trimmed and nulls become empty strings. The base flag is passed on as
        // stored, and rates are returned unconverted with no row skipped, unlike the munrates
        // path.
        return rows.Select(r => new CurrencyRateInfo
        {
            Code = r.cur_code?.Trim() ?? string.Empty,
            Description = r.description?.Trim() ?? string.Empty,
            Base = r.base_flag?.Trim() ?? string.Empty,
            Rate = r.rate,
            Date = r.rate_date
        }).ToList();
    }

    /// <summary>
    /// Reads the currency rates from munrates. A base-flagged row gets rate 1; every other
    /// rate is converted to a per-unit rate through the currency context.
    /// </summary>
    private async Task<IReadOnlyList<CurrencyRateInfo>> ReadMunratesAsync(
        DebtorsCurrencyContext context,
        CancellationToken cancellationToken)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Munrates>()).ConfigureAwait(false);
        // munrates has no per-currency description, so the description is left blank.
        var sql = $@"SELECT
    SUBSTRING({Munrates.Columns.cur_code}, 1, 16) AS cur_code,
    SUBSTRING({Munrates.Columns.@base}, 1, 2) AS base_flag,
    {Munrates.Columns.rate} AS rate,
    {Munrates.Columns.date} AS rate_date
FROM {TableMetadataExtensions.GetTableName<Munrates>()}";

        _logger.LogDebug("Getting all currency rates from munrates (debtors module on its own rate table)");
        // The munrates rows reuse ProcurRateRow; description is not selected, so it stays null on
        // every row.
        var rows = await connection.QueryAsync<ProcurRateRow>(sql).ConfigureAwait(false);

        var result = new List<CurrencyRateInfo>();
        foreach (var r in rows)
        {
            // Only a trimmed flag equal to Y, in any case, marks the base row; N, blank or null
            // all count as non-base.
            var isBase = string.Equals(r.base_flag?.Trim(), "Y", StringComparison.OrdinalIgnoreCase);

            // A row with no usable rate contributes nothing to the conversion; skip it rather
            // than carry a division by zero.
            if (!isBase && r.rate <= 0)
            {
                _logger.LogWarning("munrates row {Code} has no usable rate ({Rate}); skipped", r.cur_code?.Trim(), r.rate);
                continue;
            }

            // Base rows always get rate 1 whatever munrates stores, even zero, and the flag is
            // normalised to Y or N. For example, a row with flag ' y ' and stored rate 0 becomes
            // Base Y with Rate 1, while a non-base row keeps its rate only after the context's
            // ToBasePerUnit conversion.
            result.Add(new CurrencyRateInfo
            {
                Code = r.cur_code?.Trim() ?? string.Empty,
                Description = string.Empty,
                Base = isBase ? "Y" : "N",
                Rate = isBase ? 1m : context.ToBasePerUnit(r.rate),
                Date = r.rate_date
            });
        }

        return result;
    }

    #region IConfigurationRepository Implementation

    /// <summary>
    /// Gets current billing cycle from munthf table filtered by company
    /// </summary>
    public async Task<BillingCycle> GetCurrentBillingCycleAsync(CancellationToken cancellationToken = default)
    {
        // Only munthf rows for the configured company count toward the current period.
        var companyCode = _configuration.Company;
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Munthf>()).ConfigureAwait(false);
        // Zero periods are excluded, and MAX over no matching rows returns a single NULL, which
        // maps to a null int?.
        var sql = $@"SELECT MAX({Munthf.Columns.period}) AS {nameof(Munthf.period)}
FROM {TableMetadataExtensions.GetTableName<Munthf>()}
WHERE {Munthf.Columns.company} = ?
  AND {Munthf.Columns.period} > 0";

        _logger.LogDebug("Getting current billing cycle from munthf for company {Company}", companyCode);
        var latestPeriod = await connection.QueryFirstOrDefaultAsync<int?>(sql, new { Company = companyCode }).ConfigureAwait(false);

        // A null or non-positive result falls through to the calendar fallback below.
        if (latestPeriod.HasValue && latestPeriod.Value > 0)
        {
            return BillingCycleFromPeriod(latestPeriod.Value);
        }

        // If no non-zero munthf rows exist, the current period is the current calendar month
        var today = DateTime.Today;
        // The calendar month is encoded as YYYYMM, so March 2024 gives 2024*100+3 = 202403. This
        // means the method never returns null, unlike GetLatestBillingPeriodAsync.
        var currentPeriod = today.Year * 100 + today.Month;
        return BillingCycleFromPeriod(currentPeriod);
    }

    /// <summary>
    /// Gets the most recent billing periods from munthf table, newest first, limited to
    /// <paramref name="count"/> entries counted back from the latest period. Returns an empty
    /// list when no periods exist.
    /// </summary>
    public async Task<IReadOnlyList<BillingCycle>> GetBillingPeriodsAsync(int count = 12, CancellationToken cancellationToken = default)
    {
        var companyCode = _configuration.Company;
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Munthf>()).ConfigureAwait(false);

        var maxSql = $@"SELECT MAX({Munthf.Columns.period}) AS {nameof(Munthf.period)}
FROM {TableMetadataExtensions.GetTableName<Munthf>()}
WHERE {Munthf.Columns.company} = ?
  AND {Munthf.Columns.period} > 0";

        // The same MAX query as GetCurrentBillingCycleAsync finds the newest positive period,
        // which anchors the lower bound.
        var maxPeriod = await connection.QueryFirstOrDefaultAsync<int?>(maxSql, new { Company = companyCode }).ConfigureAwait(false);

        if (!maxPeriod.HasValue || maxPeriod.Value <= 0)
        {
            _logger.LogDebug("No closed periods found in munthf for company {Company}", companyCode);
            // There is no calendar fallback here: with no positive period the caller gets an empty
            // list.
            return new List<BillingCycle>().AsReadOnly();
        }

        // Splits YYYYMM into year and month; a month part outside 1 to 12 makes the DateTime
        // constructor throw.
        var firstClosedMonth = new DateTime(maxPeriod.Value / 100, maxPeriod.Value % 100, 1);
        // Steps back count months from the newest period, so 202406 with count 12 gives a lower
        // bound of 202306.
        var lowerBoundDate = firstClosedMonth.AddMonths(-count);
        var lowerBoundPeriod = lowerBoundDate.Year * 100 + lowerBoundDate.Month;

        // The bound is inclusive, so up to count+1 distinct periods can come back. DISTINCT
        // collapses repeated periods, and the descending order puts the newest first.
        var sql = $@"SELECT DISTINCT {Munthf.Columns.period} AS {nameof(Munthf.period)}
FROM {TableMetadataExtensions.GetTableName<Munthf>()}
WHERE {Munthf.Columns.company} = ?
  AND {Munthf.Columns.period} >= ?
ORDER BY {Munthf.Columns.period} DESC";

        _logger.LogDebug("Getting billing periods from munthf for company {Company} (limit {Count}, lower bound {LowerBound})", companyCode, count, lowerBoundPeriod);
        var periods = await connection.QueryAsync<int>(sql, new { Company = companyCode, LowerBound = lowerBoundPeriod }).ConfigureAwait(false);

        // Take drops the extra inclusive month. For 202406 and count 12 the query can return
        // 202306 through 202406, which is 13 periods, and Take keeps 202406 down to 202307. A
        // count of zero or less yields an empty list.
        return periods.Select(BillingCycleFromPeriod).Take(count).ToList().AsReadOnly();
    }

    /// <summary>
    /// Converts a period number (YYYYMM) to BillingCycle object
    /// </summary>
    private static BillingCycle BillingCycleFromPeriod(int period)
    {
        // Period is YYYYMM, so 202402 gives year 2024 and month 2.
        var year = period / 100;
        var month = period % 100;

        var startDate = new DateTime(year, month, 1);
        // The end date is the last day of the month, found by stepping to the next month's first
        // day and back one day. For 202402 that is the 29th of February, a leap year. Both dates
        // carry no time of day, so EndDate is the start of the last day.
        var endDate = startDate.AddMonths(1).AddDays(-1);

        return new BillingCycle
        {
            Period = period,
            StartDate = startDate,
            EndDate = endDate
        };
    }

    /// <summary>
    /// Gets munbcf.due-date for a billing period, best-effort. A missing row or a sentinel date
    /// returns null.
    /// </summary>
    public async Task<DateTime?> GetDueDateForPeriodAsync(int period, CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Munbcf>()).ConfigureAwait(false);
        // The lookup matches on period alone, without a company filter; when several rows match,
        // the first one returned is used.
        var sql = $@"SELECT {Munbcf.Columns.due_date} AS {nameof(Munbcf.due_date)}
FROM {TableMetadataExtensions.GetTableName<Munbcf>()}
WHERE {Munbcf.Columns.period} = ?";

        _logger.LogDebug("Getting due date from munbcf for period {Period} (best-effort)", period);

        var dueDate = await connection.QueryFirstOrDefaultAsync<DateTime?>(sql, new { Period = period }).ConfigureAwait(false);

        // Dates on or before 1 January 1900 stand for no due date, so they return null just like a
        // missing row.
        if (dueDate == null || dueDate.Value <= new DateTime(1900, 1, 1))
        {
            return null;
        }

        return dueDate;
    }

    /// <summary>
    /// Gets latest billing period from munthf table filtered by company
    /// </summary>
    public async Task<BillingCycle?> GetLatestBillingPeriodAsync(CancellationToken cancellationToken = default)
    {
        var companyCode = _configuration.Company;
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Munthf>()).ConfigureAwait(false);
        var sql = $@"SELECT MAX({Munthf.Columns.period}) AS {nameof(Munthf.period)}
FROM {TableMetadataExtensions.GetTableName<Munthf>()}
WHERE {Munthf.Columns.company} = ?
  AND {Munthf.Columns.period} > 0";

        _logger.LogDebug("Getting latest billing period from munthf for company {Company}", companyCode);
        var latestPeriod = await connection.QueryFirstOrDefaultAsync<int?>(sql, new { Company = companyCode }).ConfigureAwait(false);

        // Runs the same query as GetCurrentBillingCycleAsync, but with no positive period the
        // result is null instead of the current calendar month.
        return latestPeriod.HasValue && latestPeriod.Value > 0
            ? BillingCycleFromPeriod(latestPeriod.Value)
            : null;
    }

    /// <summary>
    /// Validates billing configuration
    /// </summary>
    public async Task<List<string>> ValidateConfigurationAsync(CancellationToken cancellationToken = default)
    {
        // Only problems with the company configuration become errors. Missing statement header or
        // footer parameters are logged as warnings and do not fail validation.
        var errors = new List<string>();

        _logger.LogDebug("Validating statement configuration");

        // Validate company configuration
        var companyConfig = await GetCompanyConfigurationAsync(cancellationToken).ConfigureAwait(false);
        // A missing company row and a blank company name are separate errors, and at most one of
        // them is added.
        if (companyConfig == null)
        {
            errors.Add("Company configuration not found in procof table");
        }
        else if (string.IsNullOrWhiteSpace(companyConfig.Name))
        {
            errors.Add("Company name is missing");
        }

        // Validate header/footer parameters exist
        var header = await GetParameterValueAsync("STATEMENT_HEADER", cancellationToken).ConfigureAwait(false);
        // Each lookup opens its own connection, so validation makes three separate reads.
        var footer = await GetParameterValueAsync("STATEMENT_FOOTER", cancellationToken).ConfigureAwait(false);

        if (header == null)
        {
            _logger.LogWarning("STATEMENT_HEADER parameter not found - statements will have no header message");
        }

        if (footer == null)
        {
            _logger.LogWarning("STATEMENT_FOOTER parameter not found - statements will have no footer message");
        }

        if (errors.Any())
        {
            _logger.LogWarning("Configuration validation found {Count} error(s)", errors.Count);
        }
        else
        {
            _logger.LogDebug("Configuration validation passed");
        }

        // An empty list means the configuration passed.
        return errors;
    }

    #endregion

    #region Private Fields
    /// <summary>
    /// Each field is set once by the constructor and is never null afterwards. The connection
    /// manager is asked for a connection on every call, and _configuration supplies the company
    /// code that filters munthf.
    /// </summary>
    private readonly IConnectionManager _connectionManager;
    private readonly PromunConfiguration _configuration;
    private readonly IDebtorsCurrencyContextProvider _currencyContext;
    private readonly ILogger<ConfigurationRepository> _logger;

    // Row shape shared by the procur and munrates rate queries
    private sealed class ProcurRateRow
    {
        /// <summary>
        /// The property names match the SQL aliases in both rate queries, which is how Dapper maps
        /// the columns. The procur description fills the description property, while munrates rows
        /// leave it unset.
        /// </summary>
        public string? cur_code { get; set; }
        public string? description { get; set; }
        public string? base_flag { get; set; }
        public decimal rate { get; set; }
        public DateTime rate_date { get; set; }
    }
    #endregion
}
