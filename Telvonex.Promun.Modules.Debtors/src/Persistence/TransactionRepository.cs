/*
 * Reads debtor transactions through Dapper using positional ? markers, and returns them in several
 * shapes: statement lines, single lookups, description maps, dated history with a running balance,
 * and per-account batches. Every query except the description load filters on the configured
 * company. Each method, or each chunk of a batch, opens its own connection from the connection
 * manager for the database that owns the table it reads. Statement, batch, period and existence
 * queries skip rows whose data type is 997. The batch methods split account lists into chunks of
 * 100, fill one dictionary across all chunks, and finish by giving every requested account at
 * least an empty list.
 */
using System.Data;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Enquiry;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;
using Telvonex.Dalrofen.Modules.Debtors.Services;
using Telvonex.Dalrofen.Modules.Debtors.Services.Statements;
using Telvonex.Dalrofen.Contracts.Configuration;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Entities.Inc;
using Telvonex.Dalrofen.Shared.Metadata;
using Dapper;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.Debtors.Persistence;

/// <summary>
/// Repository for accessing transaction data using Dapper ORM.
/// </summary>
internal class TransactionRepository : ITransactionRepository
{
    /// <summary>
    /// Maximum number of rows to return in a single history query.
    /// </summary>
    const int MaxTransactionHistoryRows = 2000;

    /// <summary>
    /// Hands out a new connection for each query or chunk, and the caller disposes it through a
    /// using declaration.
    /// </summary>
    readonly IConnectionManager _connectionManager;
    /// <summary>
    /// Supplies Company, which is the first positional value in every company-filtered query.
    /// </summary>
    readonly PromunConfiguration _configuration;
    readonly ILogger<TransactionRepository> _logger;

    /// <summary>
    /// Rejects null dependencies here, so the query methods can use the fields without further
    /// checks.
    /// </summary>
    public TransactionRepository(
        IConnectionManager connectionManager,
        PromunConfiguration configuration,
        ILogger<TransactionRepository> logger)
    {
        _connectionManager = connectionManager ?? throw new ArgumentNullException(nameof(connectionManager));
        _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

        /// <summary>
        /// Gets transactions for a statement.
        /// </summary>
        public async Task<List<TransactionLine>> GetTransactionsForStatementAsync(
            decimal accountNumber,
            DateTime statementDate,
            string language,
            CancellationToken cancellationToken = default)
        {
            // The connection is disposed when the method returns, including when the query throws.
            using var connection = await _connectionManager.GetConnectionAsync(Muntdf.GetDatabaseName());

            var muntdfTableName = Muntdf.GetTableName();
                var muntdescTableName = Muntdesc.GetTableName();

                // Selects every transaction dated on or before the statement date, with no lower
                // bound. The left join keeps rows whose dt has no description; their description
                // columns come back null. Reference, free text and descriptions are cut to 20, 400
                // and 60 characters. The three markers take company, account and date, in that
                // order.
                var sql = $@"SELECT
                        t.""tr-date"" AS tr_date,
                        SUBSTRING(t.""ref"", 1, 20) AS ref,
                        t.""amt"" AS amt,
                        t.""dt"" AS dt,
                        t.""bmf-type"" AS bmf_type,
                        t.""vat-amt"" AS vat_amt,
                        SUBSTRING(t.""trans-desc"", 1, 400) AS trans_desc,
                        SUBSTRING(d.""desc-eng"", 1, 60) AS desc_eng,
                        SUBSTRING(d.""desc-afr"", 1, 60) AS desc_afr
                    FROM {muntdfTableName} t
                    LEFT JOIN {muntdescTableName} d
                        ON t.""dt"" = d.""dt""
                    WHERE t.""company"" = ?
                      AND t.""acc"" = ?
                      AND t.""tr-date"" <= ?
                      AND t.""dt"" <> 997
                    ORDER BY t.""stat-seq"", t.""tr-date"", t.""bmf-type""";

            _logger.LogDebug("Getting transactions for account: {AccountNumber} up to {StatementDate}",
                accountNumber, statementDate);

            // The anonymous object lists its values in the same order as the markers: company,
            // account number, then statement date.
            var results = await connection.QueryAsync<TransactionQueryResult>(
                sql,
                new { company = _configuration.Company, accountNumber, statementDate });

            // Rows keep the SQL order of statement sequence, date and balance type, and each one
            // goes through the shared language rule in MapToTransactionLine.
            return results.Select(r => MapToTransactionLine(r, language)).ToList();
        }

        /// <summary>
        /// Gets a single transaction by account, date, and reference.
        /// </summary>
        public async Task<TransactionLine?> GetTransactionByReferenceAsync(
            decimal accountNumber,
            DateTime transactionDate,
            string transactionReference,
            string language,
            CancellationToken cancellationToken = default)
        {
            using var connection = await _connectionManager.GetConnectionAsync(Muntdf.GetDatabaseName());

            var muntdfTableName = Muntdf.GetTableName();
                var muntdescTableName = Muntdesc.GetTableName();

                // Matches on company, account, exact transaction date and the full ref column,
                // even though the returned ref is cut to 20 characters. Unlike the statement
                // query, it does not exclude data type 997.
                var sql = $@"SELECT
                        t.""tr-date"" AS tr_date,
                        SUBSTRING(t.""ref"", 1, 20) AS ref,
                        t.""amt"" AS amt,
                        t.""dt"" AS dt,
                        t.""bmf-type"" AS bmf_type,
                        t.""vat-amt"" AS vat_amt,
                        SUBSTRING(t.""trans-desc"", 1, 400) AS trans_desc,
                        SUBSTRING(d.""desc-eng"", 1, 60) AS desc_eng,
                        SUBSTRING(d.""desc-afr"", 1, 60) AS desc_afr
                    FROM {muntdfTableName} t
                    LEFT JOIN {muntdescTableName} d
                        ON t.""dt"" = d.""dt""
                    WHERE t.""company"" = ?
                      AND t.""acc"" = ?
                      AND t.""tr-date"" = ?
                      AND t.""ref"" = ?";

            _logger.LogDebug("Getting transaction for account: {AccountNumber}, date: {Date}, ref: {Reference}",
                accountNumber, transactionDate, transactionReference);

            // QuerySingleOrDefaultAsync gives null when no row matches and throws when more than
            // one matches, so these four values are expected to pick out a single row.
            var result = await connection.QuerySingleOrDefaultAsync<TransactionQueryResult>(
                sql,
                new { company = _configuration.Company, accountNumber, transactionDate, transactionReference });

            // A missing row is reported as null, not as an empty line.
            return result != null ? MapToTransactionLine(result, language) : null;
        }

        /// <summary>
        /// Gets transaction descriptions for a specific language.
        /// </summary>
        public async Task<Dictionary<int, string>> GetTransactionDescriptionsAsync(
            string language,
            CancellationToken cancellationToken = default)
        {
            // Loads the whole description table; this is the only query here with no company
            // filter.
            using var connection = await _connectionManager.GetConnectionAsync(Muntdesc.GetDatabaseName());

            var tableName = Muntdesc.GetTableName();

            var sql = $@"SELECT
                    ""dt"" AS dt,
                    SUBSTRING(""desc-eng"", 1, 60) AS desc_eng,
                    SUBSTRING(""desc-afr"", 1, 60) AS desc_afr
                FROM {tableName}";

            _logger.LogDebug("Getting transaction descriptions for language: {Language}", language);

            // The aliases let Dapper fill the dt, desc_eng and desc_afr members of Muntdesc.
            var results = await connection.QueryAsync<Muntdesc>(sql);

            // Return Dictionary mapping DataType (dt) to the description in the requested language
            var isAfrikaans = language.Equals("A", StringComparison.OrdinalIgnoreCase);
            // ToDictionary throws if two rows share a dt. Only A, in any letter case, selects the
            // Afrikaans text; any other language value gets English. A description that is null
            // stays null in the map.
            return results.ToDictionary(
                r => r.dt,
                r => isAfrikaans ? r.desc_afr : r.desc_eng);
        }

        /// <summary>
        /// Gets transaction history for an account.
        /// Maps from MUNTHF (History Transactions) table.
        /// Returns transactions in descending date order.
        /// </summary>
        public async Task<List<TransactionHistoryItem>> GetTransactionHistoryAsync(
            decimal accountNumber,
            DateTime? fromDate,
            DateTime? toDate,
            string language,
            CancellationToken cancellationToken = default)
        {
            using var connection = await _connectionManager.GetConnectionAsync(Munthf.GetDatabaseName());

            var munthfTableName = Munthf.GetTableName();
            var muntdescTableName = Muntdesc.GetTableName();
            // The type table supplies the balance-type descriptions, joined on bmf-type.
            var muntypTableName = Muntyp.GetTableName();

            // The clauses are appended in a fixed order: company, account, then from date, then to
            // date. Each value is added with its clause, so the positional values follow the
            // markers whichever dates are given.
            var whereClauses = new List<string>
            {
                "t.\"company\" = ?",
                "t.\"acc\" = ?"
            };
            var parameters = new DynamicParameters();
            parameters.Add("company", _configuration.Company);
            parameters.Add("accountNumber", accountNumber);

            // Both date bounds are inclusive. A null bound adds no clause and no value, so with
            // neither date the query covers the account's whole history up to the row cap.
            if (fromDate.HasValue)
            {
                whereClauses.Add("t.\"tr-date\" >= ?");
                parameters.Add("fromDate", fromDate.Value);
            }

            if (toDate.HasValue)
            {
                whereClauses.Add("t.\"tr-date\" <= ?");
                parameters.Add("toDate", toDate.Value);
            }

            // For example, with only fromDate given the text is company = ? AND acc = ? AND
            // tr-date >= ?, and the parameters hold three values.
            var whereClause = string.Join(" AND ", whereClauses);

            // With the descending sort, TOP keeps the newest 2000 rows and drops older ones
            // without notice. The two left joins add data-type and balance-type descriptions,
            // which are null where nothing matches.
            var sql = $@"SELECT TOP {MaxTransactionHistoryRows}
                    t.""tr-date"" AS tr_date,
                    t.""eff-date"" AS eff_date,
                    SUBSTRING(t.""ref"", 1, 20) AS ref,
                    t.""amt"" AS amt,
                    t.""vat-amt"" AS vat_amt,
                    t.""bmf-type"" AS bmf_type,
                    t.""dt"" AS dt,
                    t.""seq-no"" AS seq_no,
                    t.""batch-no"" AS batch_no,
                    t.""tr-no"" AS tr_no,
                    SUBSTRING(t.""trans-desc"", 1, 80) AS trans_desc,
                    SUBSTRING(d.""desc-eng"", 1, 60) AS desc_eng,
                    SUBSTRING(d.""desc-afr"", 1, 60) AS desc_afr,
                    SUBSTRING(ty.""des-eng"", 1, 60) AS type_desc_eng,
                    SUBSTRING(ty.""des-afr"", 1, 60) AS type_desc_afr
                FROM {munthfTableName} t
                LEFT JOIN {muntdescTableName} d
                    ON t.""dt"" = d.""dt""
                LEFT JOIN {muntypTableName} ty
                    ON t.""bmf-type"" = ty.""bmf-type""
                WHERE {whereClause}
                ORDER BY t.""tr-date"" DESC, t.""seq-no"" DESC";

            _logger.LogDebug("Getting transaction history for account: {AccountNumber}, from: {FromDate}, to: {ToDate}",
                accountNumber, fromDate, toDate);

                            var results = await connection.QueryAsync<HistoryQueryResult>(
                sql,
                parameters);

            var isAfrikaans = language.Equals("A", StringComparison.OrdinalIgnoreCase);
            
            // Description takes the row's own text if it is non-empty, then the data-type
            // description in the chosen language, then an empty string. EffectiveDate is null when
            // eff_date is DateTime.MinValue, which is the default a DateTime keeps when it was
            // never set.
            var items = results.Select(r => new TransactionHistoryItem
            {
                Date = r.tr_date,
                EffectiveDate = r.eff_date != DateTime.MinValue ? r.eff_date : null,
                Reference = r.Ref,
                Description = !string.IsNullOrEmpty(r.trans_desc) 
                    ? r.trans_desc 
                    : (isAfrikaans ? r.desc_afr : r.desc_eng) ?? string.Empty,
                Amount = r.amt,
                VatAmount = r.vat_amt,
                BalanceType = r.bmf_type,
                BalanceTypeDescription = (isAfrikaans ? r.type_desc_afr : r.type_desc_eng) ?? string.Empty,
                DataType = r.dt,
                SequenceNumber = r.seq_no,
                BatchNumber = r.batch_no,
                TransactionNumber = r.tr_no
            }).ToList();

            // Rows come newest first; the running balance accumulates from the oldest row.
            decimal running = 0;
            // Walking from the last index to the first adds amounts oldest first. For example,
            // amounts of 30, -20 and 100, listed newest first, give running balances of 110, 80
            // and 100. The sum starts at zero and covers only the returned rows, so a fromDate or
            // the row cap leaves earlier amounts out of every balance.
            for (var i = items.Count - 1; i >= 0; i--)
            {
                running += items[i].Amount;
                // The with expression makes a modified copy, which is written back into the same
                // list slot.
                items[i] = items[i] with { RunningBalance = running };
            }
            return items;
        }

        /// <summary>
        /// Gets transactions for statements for multiple accounts in a single batch operation.
        /// </summary>
        public async Task<Dictionary<decimal, List<TransactionLine>>> GetTransactionsForStatementBatchAsync(
            IEnumerable<decimal> accountNumbers,
            DateTime statementDate,
            string language,
            CancellationToken cancellationToken = default)
        {
            // Materialises the input once, so it can be counted, chunked and scanned again at the
            // end.
            var accountList = accountNumbers.ToList();
            if (accountList.Count == 0)
            {
                // An empty request returns an empty map without opening a connection.
                return new Dictionary<decimal, List<TransactionLine>>();
            }

            _logger.LogDebug("Getting transactions for {Count} accounts in batch up to {StatementDate}",
                accountList.Count, statementDate);

            var result = new Dictionary<decimal, List<TransactionLine>>();

            // Process in chunks of 100 to avoid SQL parameter limits
            foreach (var chunk in accountList.Chunk(100))
            {
                // Each chunk uses its own connection, which is disposed at the end of that loop
                // iteration.
                using var connection = await _connectionManager.GetConnectionAsync(Muntdf.GetDatabaseName());

                var muntdfTableName = Muntdf.GetTableName();
                var muntdescTableName = Muntdesc.GetTableName();

                // Builds one marker per account in the chunk. For example, 250 accounts give
                // chunks of 100, 100 and 50, and the last chunk produces 50 markers.
                var placeholders = string.Join(", ", chunk.Select((_, i) => "?"));
                // Selects the account so rows can be grouped. Sorting by account first keeps each
                // account's rows together, in statement order.
                var sql = $@"SELECT
                        t.""acc"" AS acc,
                        t.""tr-date"" AS tr_date,
                        SUBSTRING(t.""ref"", 1, 20) AS ref,
                        t.""amt"" AS amt,
                        t.""dt"" AS dt,
                        t.""bmf-type"" AS bmf_type,
                        t.""vat-amt"" AS vat_amt,
                        SUBSTRING(t.""trans-desc"", 1, 400) AS trans_desc,
                        SUBSTRING(d.""desc-eng"", 1, 60) AS desc_eng,
                        SUBSTRING(d.""desc-afr"", 1, 60) AS desc_afr
                    FROM {muntdfTableName} t
                    LEFT JOIN {muntdescTableName} d
                        ON t.""dt"" = d.""dt""
                    WHERE t.""company"" = ?
                      AND t.""acc"" IN ({placeholders})
                      AND t.""tr-date"" <= ?
                      AND t.""dt"" <> 997
                    ORDER BY t.""acc"", t.""stat-seq"", t.""tr-date"", t.""bmf-type""";

                // Values go in marker order: company, then each account from p0 on, then the date.
                // The distinct p names stop each account from replacing the one before it.
                var parameters = new DynamicParameters();
                parameters.Add("company", _configuration.Company);
                for (int i = 0; i < chunk.Length; i++)
                {
                    parameters.Add($"p{i}", chunk[i]);
                }
                parameters.Add("statementDate", statementDate);

                var results = await connection.QueryAsync<BatchTransactionQueryResult>(sql, parameters);

                foreach (var r in results)
                {
                    // Copies the batch row into a TransactionQueryResult, so the single-account
                    // mapper applies the same description and language rule.
                    var transaction = MapToTransactionLine(new TransactionQueryResult
                    {
                        tr_date = r.tr_date,
                        Ref = r.Ref,
                        amt = r.amt,
                        dt = r.dt,
                        bmf_type = r.bmf_type,
                        vat_amt = r.vat_amt,
                        trans_desc = r.trans_desc,
                        desc_eng = r.desc_eng,
                        desc_afr = r.desc_afr
                    }, language);

                    // An account's list is created on its first row and reused afterwards. If an
                    // account number appears in two chunks, its rows are appended once for each
                    // chunk.
                    if (!result.TryGetValue(r.acc, out var list))
                    {
                        list = new List<TransactionLine>();
                        result[r.acc] = list;
                    }
                    list.Add(transaction);
                }
            }

            // Ensure all requested accounts have an entry
            foreach (var accountNumber in accountList)
            {
                // Accounts with no qualifying rows get an empty list, so callers can index the map
                // with any requested account.
                if (!result.ContainsKey(accountNumber))
                {
                    result[accountNumber] = new List<TransactionLine>();
                }
            }

            return result;
        }

        /// <summary>
        /// Gets transactions for statements for multiple accounts in a single batch operation (NO JOIN).
        /// This eliminates the LEFT JOIN between muntdf and muntdesc to improve SQL performance.
        /// Description enrichment is performed using pre-loaded data.
        /// </summary>
        public async Task<Dictionary<decimal, List<TransactionLine>>> GetTransactionsForStatementBatchWithoutJoinAsync(
            IEnumerable<decimal> accountNumbers,
            DateTime statementDate,
            IReadOnlyDictionary<int, string> descriptions,
            IReadOnlyDictionary<int, string> balanceTypeDescriptions,
            int receiptDataType,
            CancellationToken cancellationToken = default)
        {
            // Returns an empty map for an empty request without touching the database, as the
            // joined batch method does.
            var accountList = accountNumbers.ToList();
            if (accountList.Count == 0)
            {
                return new Dictionary<decimal, List<TransactionLine>>();
            }

            _logger.LogDebug("Getting transactions for {Count} accounts in batch (no JOIN) up to {StatementDate} for company {Company}",
                accountList.Count, statementDate, _configuration.Company);

            var result = new Dictionary<decimal, List<TransactionLine>>();

            // Process in chunks of 100 to avoid SQL parameter limits
            foreach (var chunk in accountList.Chunk(100))
            {
                using var connection = await _connectionManager.GetConnectionAsync(Muntdf.GetDatabaseName());

                var placeholders = string.Join(", ", chunk.Select((_, i) => "?"));
                // Reads Muntdf alone and adds tarif for the enricher; descriptions come from the
                // caller's dictionaries instead of a join. Filters, truncation and ordering match
                // the joined batch query.
                var sql = $@"SELECT
                        ""acc"" AS acc,
                        ""tr-date"" AS tr_date,
                        SUBSTRING(""ref"", 1, 20) AS ref,
                        ""amt"" AS amt,
                        ""dt"" AS dt,
                        ""bmf-type"" AS bmf_type,
                        ""tarif"" AS tarif,
                        ""vat-amt"" AS vat_amt,
                        SUBSTRING(""trans-desc"", 1, 400) AS trans_desc
                    FROM {Muntdf.GetTableName()}
                    WHERE ""company"" = ?
                      AND ""acc"" IN ({placeholders})
                      AND ""tr-date"" <= ?
                      AND ""dt"" <> 997
                    ORDER BY ""acc"", ""stat-seq"", ""tr-date"", ""bmf-type""";

                // Parameters follow marker order: company, accounts p0 onward, then the statement
                // date.
                var parameters = new DynamicParameters();
                parameters.Add("company", _configuration.Company);
                for (int i = 0; i < chunk.Length; i++)
                {
                    parameters.Add($"p{i}", chunk[i]);
                }
                parameters.Add("statementDate", statementDate);

                var results = await connection.QueryAsync<BatchTransactionNoJoinResult>(sql, parameters);

                foreach (var r in results)
                {
                    // Start from the pre-loaded description for the data type
                    var enrichedDescription = "";
                    // A dt that is not in descriptions leaves the starting text empty.
                    if (descriptions.TryGetValue(r.dt, out var desc))
                    {
                        enrichedDescription = desc;
                    }

                    // Check for HTML-encoded content in transaction description
                    if (!string.IsNullOrEmpty(r.trans_desc) && !r.trans_desc.Contains("xml", StringComparison.OrdinalIgnoreCase) && !r.trans_desc.StartsWith('&'))
                    {
                        // The row's own text replaces the lookup only if it is non-empty, does not
                        // contain xml in any letter case, and does not start with &. For example,
                        // Water adjustment is used, while &lt;b&gt; keeps the lookup value.
                        enrichedDescription = r.trans_desc;
                    }

                    // Use the shared TransactionDescriptionEnricher utility
                    enrichedDescription = TransactionDescriptionEnricher.Enrich(
                        enrichedDescription,
                        r.tarif,
                        r.dt,          // dt = data type
                        r.bmf_type,    // bmf = balance type
                        receiptDataType,
                        balanceTypeDescriptions);

                    // There is no language parameter here; the language is whatever the caller's
                    // dictionaries hold.
                    var transaction = new TransactionLine
                    {
                        Date = r.tr_date,
                        Reference = r.Ref,
                        Description = enrichedDescription,
                        Amount = r.amt,
                        BalanceType = r.bmf_type,
                        DataType = r.dt,
                        VatAmount = r.vat_amt,
                        MeterReading = null
                    };

                    if (!result.TryGetValue(r.acc, out var list))
                    {
                        list = new List<TransactionLine>();
                        result[r.acc] = list;
                    }
                    list.Add(transaction);
                }
            }

            // Ensure all requested accounts have an entry
            foreach (var accountNumber in accountList)
            {
                if (!result.ContainsKey(accountNumber))
                {
                    result[accountNumber] = new List<TransactionLine>();
                }
            }

            return result;
        }

        /// <summary>
        /// Checks if any transactions exist for the given period.
        /// </summary>
        public async Task<bool> HasTransactionsForPeriodAsync(
            int period,
            CancellationToken cancellationToken = default)
        {
            // Counts history rows for the period across all of the company's accounts, excluding
            // data type 997.
            using var connection = await _connectionManager.GetConnectionAsync(Munthf.GetDatabaseName());

            var tableName = Munthf.GetTableName();

            var sql = $@"SELECT COUNT(*) FROM {tableName}
                WHERE ""company"" = ?
                  AND ""period"" = ?
                  AND ""dt"" <> 997";

            var count = await connection.QueryFirstAsync<int>(sql, new { company = _configuration.Company, period });
            // Any positive count means the period has transactions.
            return count > 0;
        }

        /// <summary>
        /// Gets history transactions for multiple accounts for a specific period in a single batch operation.
        /// Maps from MUNTHF (History Transactions) table.
        /// </summary>
        /// <returns>Dictionary with account number as key and list of transactions as value.</returns>
        public async Task<Dictionary<decimal, List<TransactionLine>>> GetTransactionsForPeriodBatchAsync(
            IEnumerable<decimal> accountNumbers,
            int period,
            IReadOnlyDictionary<int, string> descriptions,
            IReadOnlyDictionary<int, string> balanceTypeDescriptions,
            int receiptDataType,
            CancellationToken cancellationToken = default)
        {
            var accountList = accountNumbers.ToList();
            if (accountList.Count == 0)
            {
                return new Dictionary<decimal, List<TransactionLine>>();
            }

            _logger.LogDebug("Getting history transactions for {Count} accounts in batch for period {Period} for company {Company}",
                accountList.Count, period, _configuration.Company);

            var result = new Dictionary<decimal, List<TransactionLine>>();

            // Process in chunks of 100 to avoid SQL parameter limits
            foreach (var chunk in accountList.Chunk(100))
            {
                // Opens the database that holds Munthf rather than the statement table's database.
                using var connection = await _connectionManager.GetConnectionAsync(Munthf.GetDatabaseName());

                var munthfTableName = Munthf.GetTableName();

                var placeholders = string.Join(", ", chunk.Select((_, i) => "?"));
                // Has the same shape as the no-join statement query, but reads Munthf, selects a
                // single period instead of a date bound, and cuts trans_desc to 80 characters.
                var sql = $@"SELECT
                        ""acc"" AS acc,
                        ""tr-date"" AS tr_date,
                        SUBSTRING(""ref"", 1, 20) AS ref,
                        ""amt"" AS amt,
                        ""dt"" AS dt,
                        ""bmf-type"" AS bmf_type,
                        ""tarif"" AS tarif,
                        ""vat-amt"" AS vat_amt,
                        SUBSTRING(""trans-desc"", 1, 80) AS trans_desc
                    FROM {munthfTableName}
                    WHERE ""company"" = ?
                      AND ""acc"" IN ({placeholders})
                      AND ""period"" = ?
                      AND ""dt"" <> 997
                    ORDER BY ""acc"", ""stat-seq"", ""tr-date"", ""bmf-type""";

                // Parameters follow marker order: company, accounts p0 onward, then the period.
                var parameters = new DynamicParameters();
                parameters.Add("company", _configuration.Company);
                for (int i = 0; i < chunk.Length; i++)
                {
                    parameters.Add($"p{i}", chunk[i]);
                }
                parameters.Add("period", period);

                var results = await connection.QueryAsync<BatchTransactionNoJoinResult>(sql, parameters);

                foreach (var r in results)
                {
                    // Start from the pre-loaded description for the data type
                    var enrichedDescription = "";
                    // Starts from the pre-loaded description for the data type, or an empty string
                    // if there is none.
                    if (descriptions.TryGetValue(r.dt, out var desc))
                    {
                        enrichedDescription = desc;
                    }

                    // Check for HTML-encoded content in transaction description
                    if (!string.IsNullOrEmpty(r.trans_desc) && !r.trans_desc.Contains("xml", StringComparison.OrdinalIgnoreCase) && !r.trans_desc.StartsWith('&'))
                    {
                        // Uses the same override rule as the statement batch: non-empty text with
                        // no xml and no leading & replaces the lookup.
                        enrichedDescription = r.trans_desc;
                    }

                    // Use the shared TransactionDescriptionEnricher utility
                    enrichedDescription = TransactionDescriptionEnricher.Enrich(
                        enrichedDescription,
                        r.tarif,
                        r.dt,          // dt = data type
                        r.bmf_type,    // bmf = balance type
                        receiptDataType,
                        balanceTypeDescriptions);

                    var transaction = new TransactionLine
                    {
                        Date = r.tr_date,
                        Reference = r.Ref,
                        Description = enrichedDescription,
                        Amount = r.amt,
                        BalanceType = r.bmf_type,
                        DataType = r.dt,
                        VatAmount = r.vat_amt,
                        MeterReading = null
                    };

                    // Rows are grouped per account in SQL order; accounts with no rows are filled
                    // in after the loop.
                    if (!result.TryGetValue(r.acc, out var list))
                    {
                        list = new List<TransactionLine>();
                        result[r.acc] = list;
                    }
                    list.Add(transaction);
                }
            }

            // Ensure all requested accounts have an entry
            foreach (var accountNumber in accountList)
            {
                if (!result.ContainsKey(accountNumber))
                {
                    result[accountNumber] = new List<TransactionLine>();
                }
            }

            return result;
        }

    #region Private Methods

    /// <summary>
    /// Maps transaction query result to TransactionLine domain model.
    /// </summary>
    static TransactionLine MapToTransactionLine(
        TransactionQueryResult result,
        string language)
    {
        // language must not be null, because Equals is called on it. Only A, ignoring case,
        // selects the Afrikaans column.
        var isAfrikaans = language.Equals("A", StringComparison.OrdinalIgnoreCase);
        var description = isAfrikaans ? result.desc_afr : result.desc_eng;

        // A null chosen description, as from an unmatched left join, becomes an empty string.
        return new TransactionLine
        {
            Date = result.tr_date,
            Reference = result.Ref,
            Description = description ?? string.Empty,
            Amount = result.amt,
            BalanceType = result.bmf_type,
            DataType = result.dt,
            VatAmount = result.vat_amt,
            MeterReading = null
        };
    }

    /// <summary>
    /// Internal class for Dapper mapping from database query.
    /// </summary>
    class TransactionQueryResult
    {
        public DateTime tr_date { get; set; }
        /// <summary>
        /// Named Ref because ref is a C# keyword; Dapper matches the ref column alias to it without
        /// regard to letter case.
        /// </summary>
        public string Ref { get; set; } = string.Empty;
        public decimal amt { get; set; }
        public int dt { get; set; }
        public int bmf_type { get; set; }
        public decimal vat_amt { get; set; }
        public string trans_desc { get; set; } = string.Empty;
        public string desc_eng { get; set; } = string.Empty;
        public string desc_afr { get; set; } = string.Empty;
    }

    /// <summary>
    /// Internal class for Dapper mapping from history database query.
    /// </summary>
    class HistoryQueryResult
    {
        public DateTime tr_date { get; set; }
        /// <summary>
        /// If no value is set, this stays at DateTime.MinValue, which the history mapper turns into
        /// a null EffectiveDate.
        /// </summary>
        public DateTime eff_date { get; set; }
        public string Ref { get; set; } = string.Empty;
        public decimal amt { get; set; }
        public decimal vat_amt { get; set; }
        public int bmf_type { get; set; }
        public int dt { get; set; }
        public int seq_no { get; set; }
        public int batch_no { get; set; }
        public int tr_no { get; set; }
        public string trans_desc { get; set; } = string.Empty;
        public string desc_eng { get; set; } = string.Empty;
        public string desc_afr { get; set; } = string.Empty;
        public string type_desc_eng { get; set; } = string.Empty;
        public string type_desc_afr { get; set; } = string.Empty;
    }

    /// <summary>
    /// Internal class for Dapper mapping from batch transaction query.
    /// </summary>
    class BatchTransactionQueryResult
    {
        /// <summary>
        /// Carries the account number so the batch loop can group rows per account.
        /// </summary>
        public decimal acc { get; set; }
        public DateTime tr_date { get; set; }
        public string Ref { get; set; } = string.Empty;
        public decimal amt { get; set; }
        public int dt { get; set; }
        public int bmf_type { get; set; }
        public decimal vat_amt { get; set; }
        public string trans_desc { get; set; } = string.Empty;
        public string desc_eng { get; set; } = string.Empty;
        public string desc_afr { get; set; } = string.Empty;
    }

    /// <summary>
    /// Internal class for Dapper mapping from batch transaction query without join.
    /// </summary>
    class BatchTransactionNoJoinResult
    {
        /// <summary>
        /// Shared by both no-join batch queries, which select the same column aliases.
        /// </summary>
        public decimal acc { get; set; }
        public DateTime tr_date { get; set; }
        public string Ref { get; set; } = string.Empty;
        public decimal amt { get; set; }
        public int dt { get; set; }
        public int bmf_type { get; set; }
        /// <summary>
        /// Read only to be passed to TransactionDescriptionEnricher.
        /// </summary>
        public int tarif { get; set; }
        public decimal vat_amt { get; set; }
        /// <summary>
        /// Holds up to 400 characters from Muntdf or 80 from Munthf, depending on which batch query
        /// fills it.
        /// </summary>
        public string trans_desc { get; set; } = string.Empty;
    }

    #endregion
}
