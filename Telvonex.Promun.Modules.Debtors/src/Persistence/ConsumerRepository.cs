/*
 * Reads consumer accounts, balance records, balance types and linked accounts from the muncmf,
 * munbmf and muntyp tables and maps the Dapper-filled row entities into domain objects. Every
 * query except the balance-type listing filters by the configured company. Each query uses
 * positional "?" markers, and public methods open a connection for the table's database that is
 * disposed when the method returns. Paged reads use a keyset cursor on the account number rather
 * than offsets. One private helper holds the chunked balance batch, which both the standalone
 * batch call and the debtor balance page run on an already-open connection, and two static mappers
 * turn muncmf rows into statement or enquiry objects.
 */
using System.Data;
using Telvonex.Dalrofen.Contracts.Configuration;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Enquiry;
using Telvonex.Dalrofen.Shared.Entities.Inc;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Metadata;
using Dapper;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.Debtors.Persistence;

/// <summary>
/// Consumer repository implementation using raw SQL queries
/// </summary>
internal class ConsumerRepository : IConsumerRepository
{
    /// <summary>
    /// Every method asks this for a connection to the database named by the table entity it reads.
    /// </summary>
    private readonly IConnectionManager _connectionManager;
    /// <summary>
    /// Supplies Company, the value bound to the company marker in every query except the
    /// balance-type listing.
    /// </summary>
    private readonly PromunConfiguration _configuration;
    private readonly ILogger<ConsumerRepository> _logger;

    /// <summary>
    /// Initialize repository with connection manager and configuration dependencies
    /// </summary>
    public ConsumerRepository(
        IConnectionManager connectionManager,
        PromunConfiguration configuration,
        ILogger<ConsumerRepository> logger)
    {
        // A null dependency fails construction at once rather than on the first query.
        _connectionManager = connectionManager ?? throw new ArgumentNullException(nameof(connectionManager));
        _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// Retrieve a single consumer account by account number
    /// </summary>
    public async Task<Domain.Statements.ConsumerInformation?> GetConsumerAccountAsync(
        decimal accountNumber,
        CancellationToken cancellationToken = default)
    {
        // Promun's muncmf table lives in the "inc" database
        using var connection = await _connectionManager.GetConnectionAsync(Muncmf.GetDatabaseName());

        // SUBSTRING truncates each text column to a fixed length, so a name longer than 60
        // characters arrives as its first 60; unwrapped columns are read as stored. The aliases
        // match the Muncmf members Dapper fills.
        var sql = $@"SELECT
    ""acc"" AS acc,
    SUBSTRING(""name"", 1, 60) AS name,
    SUBSTRING(""addr1"", 1, 60) AS addr1,
    SUBSTRING(""addr2"", 1, 50) AS addr2,
    SUBSTRING(""addr3"", 1, 50) AS addr3,
    SUBSTRING(""pcode"", 1, 8) AS pcode,
    SUBSTRING(""lang"", 1, 2) AS lang,
    ""erf-no"" AS erf_no,
    SUBSTRING(""st-name"", 1, 50) AS st_name,
    SUBSTRING(""st-no"", 1, 10) AS st_no,
    SUBSTRING(""phone"", 1, 60) AS phone,
    SUBSTRING(""email"", 1, 140) AS email,
    SUBSTRING(""vat-reg-no"", 1, 30) AS vat_reg_no,
    SUBSTRING(""m-or-y"", 1, 2) AS m_or_y,
    ""print-acc"" AS print_acc
FROM {Muncmf.GetTableName()}
WHERE ""company"" = ?
  AND ""acc"" = ?";

        _logger.LogDebug("Getting consumer account: {AccountNumber}", accountNumber);

        // The markers are positional, so the anonymous object lists the company before the account
        // number to match their order in the WHERE clause. Dapper's QuerySingleOrDefault yields
        // null for no row and throws when more than one row matches.
        var dbRow = await connection.QuerySingleOrDefaultAsync<Muncmf>(
            sql,
            new { companyNumber = _configuration.Company, accountNumber });

        // Map database entity to domain entity
        return dbRow != null ? MapToConsumerInformation(dbRow) : null;
    }

    /// <summary>
    /// Retrieve multiple consumer accounts in an account range
    /// </summary>
    public async Task<List<Domain.Statements.ConsumerInformation>> GetConsumerAccountsInRangeAsync(
        decimal startAccount,
        decimal endAccount,
        CancellationToken cancellationToken = default)
    {
        // Promun's muncmf table lives in the "inc" database
        using var connection = await _connectionManager.GetConnectionAsync(Muncmf.GetDatabaseName());

        // Same column list as the single-account read, with both range ends inclusive: a range of
        // 100 to 200 includes accounts 100 and 200, sorted ascending.
        var sql = $@"SELECT
    ""acc"" AS acc,
    SUBSTRING(""name"", 1, 60) AS name,
    SUBSTRING(""addr1"", 1, 60) AS addr1,
    SUBSTRING(""addr2"", 1, 50) AS addr2,
    SUBSTRING(""addr3"", 1, 50) AS addr3,
    SUBSTRING(""pcode"", 1, 8) AS pcode,
    SUBSTRING(""lang"", 1, 2) AS lang,
    ""erf-no"" AS erf_no,
    SUBSTRING(""st-name"", 1, 50) AS st_name,
    SUBSTRING(""st-no"", 1, 10) AS st_no,
    SUBSTRING(""phone"", 1, 60) AS phone,
    SUBSTRING(""email"", 1, 140) AS email,
    SUBSTRING(""vat-reg-no"", 1, 30) AS vat_reg_no,
    SUBSTRING(""m-or-y"", 1, 2) AS m_or_y,
    ""print-acc"" AS print_acc
FROM {Muncmf.GetTableName()}
WHERE ""company"" = ?
  AND ""acc"" >= ?
  AND ""acc"" <= ?
ORDER BY ""acc""";

        _logger.LogDebug("Getting consumer accounts in range: {StartAccount} to {EndAccount}",
            startAccount, endAccount);

        // Properties follow the marker order: company, lower bound, upper bound. A start above the
        // end yields an empty list.
        var dbResults = await connection.QueryAsync<Muncmf>(
            sql,
            new {
                companyNumber = _configuration.Company,
                startAccount,
                endAccount
            });

        // Map database entities to domain entities
        return dbResults.Select(MapToConsumerInformation).ToList();
    }

    /// <summary>
    /// Retrieve consumer balances for an account
    /// </summary>
    public async Task<List<BalanceRecord>> GetConsumerBalancesAsync(
        decimal accountNumber,
        CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(Munbmf.GetDatabaseName());

        // Unlike the batch query in QueryBalancesAsync, this select omits the attorney columns, so
        // AttorneyBalance is not set on these records.
        var sql = $@"SELECT
    ""acc"" AS acc,
    ""type"" AS type,
    ""bal"" AS bal,
    ""interest"" AS interest,
    ""collect"" AS collect,
    ""bf-bal"" AS bf_bal
FROM {Munbmf.GetTableName()}
WHERE ""company"" = ?
  AND ""acc"" = ?";

        _logger.LogDebug("Getting balances for account: {AccountNumber}", accountNumber);

        // One account can have several balance rows, one per type value; all are returned without
        // any ORDER BY.
        var dbResults = await connection.QueryAsync<Munbmf>(
            sql,
            new { companyNumber = _configuration.Company, accountNumber });

        // Balances, Interest and Collection take the entity's balValues, interestValues and
        // collectValues members rather than the raw selected columns.
        return dbResults.Select(e => new BalanceRecord
        {
            AccountNumber = e.acc,
            Type = e.type,
            Balances = e.balValues,
            Interest = e.interestValues,
            Collection = e.collectValues,
            BroughtForwardBalance = e.bf_bal
        }).ToList();
    }

    /// <summary>
    /// Retrieve all balance types
    /// </summary>
    public async Task<List<BalanceType>> GetBalanceTypesAsync(
        CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(Muntyp.GetDatabaseName());

        // No company filter here, so every row of the balance-type table is returned.
        var sql = $@"SELECT
    ""bmf-type"" AS bmf_type,
    SUBSTRING(""des-eng"", 1, 60) AS des_eng,
    ""age-limit"" AS age_limit,
    ""arrear-occur"" AS arrear_occur
FROM {Muntyp.GetTableName()}";

        _logger.LogDebug("Getting balance types");

        var dbResults = await connection.QueryAsync<Muntyp>(sql);

        // The English description arrives truncated to 60 characters by the SQL; age limit and
        // arrear occurrence are copied unchanged.
        return dbResults.Select(e => new BalanceType
        {
            Type = e.bmf_type,
            Description = e.des_eng,
            AgeLimit = e.age_limit,
            ArrearOccurrence = e.arrear_occur
        }).ToList();
    }

    /// <summary>
    /// Retrieve complete consumer enquiry details
    /// </summary>
    public async Task<ConsumerEnquiry?> GetConsumerEnquiryAsync(
        decimal accountNumber,
        CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(Muncmf.GetDatabaseName());

        // Wider than the statement reads, adding cell, identity, employment, status, payment and
        // free-text columns; free-dtls is capped at 612 characters.
        var sql = $@"SELECT
    ""acc"" AS acc,
    SUBSTRING(""name"", 1, 60) AS name,
    SUBSTRING(""addr1"", 1, 60) AS addr1,
    SUBSTRING(""addr2"", 1, 50) AS addr2,
    SUBSTRING(""addr3"", 1, 50) AS addr3,
    SUBSTRING(""pcode"", 1, 8) AS pcode,
    SUBSTRING(""lang"", 1, 2) AS lang,
    ""erf-no"" AS erf_no,
    SUBSTRING(""st-name"", 1, 50) AS st_name,
    SUBSTRING(""st-no"", 1, 10) AS st_no,
    SUBSTRING(""phone"", 1, 60) AS phone,
    SUBSTRING(""cell"", 1, 30) AS cell,
    SUBSTRING(""email"", 1, 140) AS email,
    SUBSTRING(""vat-reg-no"", 1, 30) AS vat_reg_no,
    SUBSTRING(""idno"", 1, 30) AS idno,
    ""employer"" AS employer,
    SUBSTRING(""emp-ref-no"", 1, 32) AS emp_ref_no,
    ""active"" AS active,
    ""other-acc"" AS other_acc,
    ""balance"" AS balance,
    ""bf-bal"" AS bf_bal,
    ""last-pay-amt"" AS last_pay_amt,
    ""last-pay-dte"" AS last_pay_dte,
    SUBSTRING(""last-pay-ref"", 1, 16) AS last_pay_ref,
    ""legal-acc"" AS legal_acc,
    SUBSTRING(""owner"", 1, 2) AS owner,
    ""staff"" AS staff,
    ""cons-code"" AS cons_code,
    SUBSTRING(""free-dtls"", 1, 612) AS free_dtls
FROM {Muncmf.GetTableName()}
WHERE ""company"" = ?
  AND ""acc"" = ?";

        _logger.LogDebug("Getting consumer enquiry: {AccountNumber}", accountNumber);

        var dbRow = await connection.QuerySingleOrDefaultAsync<Muncmf>(
            sql,
            new { companyNumber = _configuration.Company, accountNumber });

        // Null means no row matched the company and account, which lets callers tell a missing
        // account from one with empty fields.
        return dbRow != null ? MapToConsumerEnquiry(dbRow) : null;
    }

    /// <summary>
    /// Retrieve linked accounts for an account
    /// </summary>
    public async Task<List<LinkedAccount>> GetLinkedAccountsAsync(
        decimal accountNumber,
        CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(Muncmf.GetDatabaseName());

        // First, get the "other-acc" field from the main account
        var checkSql = $@"SELECT ""other-acc"" AS other_acc
FROM {Muncmf.GetTableName()}
WHERE ""company"" = ?
  AND ""acc"" = ?";

        // A narrow first query reads only other-acc, so the fuller select runs only when a link
        // exists.
        var mainAccount = await connection.QuerySingleOrDefaultAsync<Muncmf>(
            checkSql,
            new { companyNumber = _configuration.Company, accountNumber });

        // If other-acc is zero or no account found, return empty list
        if (mainAccount == null || mainAccount.other_acc == 0m)
        {
            // A missing account and an other-acc of zero both end here, so the empty result alone
            // does not tell them apart.
            return new List<LinkedAccount>();
        }

        // "other-acc" field points to linked account(s)
        // Query for both the other-acc account and any accounts that share the same other-acc
        var sql = $@"SELECT
    ""acc"" AS acc,
    SUBSTRING(""name"", 1, 60) AS name,
    SUBSTRING(""st-no"", 1, 10) AS st_no,
    SUBSTRING(""st-name"", 1, 50) AS st_name,
    ""balance"" AS balance,
    ""active"" AS active,
    ""erf-no"" AS erf_no
FROM {Muncmf.GetTableName()}
WHERE ""company"" = ?
  AND (""other-acc"" = ? OR ""acc"" = ?)
  AND ""acc"" <> ?
ORDER BY ""acc""";

        _logger.LogDebug("Getting linked accounts for: {AccountNumber}", accountNumber);

        // Properties follow the marker order: company, other-acc twice, then the account itself.
        // For example, if account 500 has other-acc 900, the result holds account 900 and every
        // other account whose other-acc is 900, excluding 500, sorted by account number.
        var dbResults = await connection.QueryAsync<Muncmf>(
            sql,
            new {
                companyNumber = _configuration.Company,
                otherAccNo = mainAccount.other_acc,
                otherAccNoCheck = mainAccount.other_acc,
                accountNumber
            });

        // Street number and name are joined with a space and trimmed, so "12" and "Main Rd" give
        // "12 Main Rd", a null number gives just the name, and both null give an empty string.
        // IsActive is true only when active is exactly 1.
        return dbResults.Select(e => new LinkedAccount
        {
            AccountNumber = e.acc,
            Name = e.name,
            StreetAddress = ((e.st_no ?? "") + " " + (e.st_name ?? "")).Trim(),
            Balance = e.balance,
            IsActive = e.active == 1,
            ErfNumber = e.erf_no
        }).ToList();
    }

    /// <summary>
    /// Retrieve balances for multiple accounts in a single batch query
    /// Returns a dictionary where key is account number and value is list of balance records
    /// </summary>
    public async Task<Dictionary<decimal, List<BalanceRecord>>> GetConsumerBalancesBatchAsync(
        IEnumerable<decimal> accountNumbers,
        CancellationToken cancellationToken = default)
    {
        // Materialised once so the count check, the chunking and the final fill pass all see the
        // same items without re-enumerating the input.
        var accountList = accountNumbers.ToList();

        // An empty input returns before anything is logged or any connection is opened.
        if (accountList.Count == 0)
        {
            return new Dictionary<decimal, List<BalanceRecord>>();
        }

        // The count is taken from the input list, so duplicates in it are counted.
        _logger.LogDebug(
            "Getting balances for {Count} accounts in batch for company {Company}",
            accountList.Count, _configuration.Company);

        // The connection targets munbmf's database and stays open until the helper has run every
        // chunk.
        using var connection = await _connectionManager.GetConnectionAsync(Munbmf.GetDatabaseName());

        return await QueryBalancesAsync(connection, accountList);
    }

    /// <summary>
    /// Executes the balance batch against an open connection. Shared by the plain balance batch and
    /// the page query, both of which run balances on the same connection.
    /// </summary>
    private async Task<Dictionary<decimal, List<BalanceRecord>>> QueryBalancesAsync(
        IDbConnection connection,
        List<decimal> accountList)
    {
        // Keyed by account number; rows for the same account from any chunk append to one list.
        var result = new Dictionary<decimal, List<BalanceRecord>>();

        // Process in chunks to avoid parameter limits
        const int chunkSize = 100;
        // Chunking bounds the IN list: 250 accounts run as three sequential queries with 100, 100
        // and 50 account markers, each preceded by one company marker.
        foreach (var chunk in accountList.Chunk(chunkSize))
        {
            // Build IN clause for this chunk
            var placeholders = string.Join(", ", chunk.Select((_, i) => "?"));

            var sql = $@"SELECT
    ""acc"" AS acc,
    ""type"" AS type,
    ""bal"" AS bal,
    ""interest"" AS interest,
    ""collect"" AS collect,
    ""att-bal"" AS att_bal,
    ""att-int"" AS att_int,
    ""att-coll"" AS att_coll,
    ""bf-bal"" AS bf_bal
FROM {Munbmf.GetTableName()}
WHERE ""company"" = ?
  AND ""acc"" IN ({placeholders})
ORDER BY ""acc"", ""type""";

            // Values are added in marker order: company first, then p0 onward in chunk order, so
            // positions line up with the company marker followed by the IN list.
            var parameters = new DynamicParameters();
            parameters.Add("company", _configuration.Company);
            for (int i = 0; i < chunk.Length; i++)
            {
                parameters.Add($"p{i}", chunk[i]);
            }

            var dbResults = await connection.QueryAsync<Munbmf>(sql, parameters);

            foreach (var dbBalance in dbResults)
            {
                // Calculate AttorneyBalance as sum of att_bal + att_int + att_coll
                var balanceRecord = new BalanceRecord
                {
                    AccountNumber = dbBalance.acc,
                    Type = dbBalance.type,
                    Balances = dbBalance.balValues,
                    Interest = dbBalance.interestValues,
                    Collection = dbBalance.collectValues,
                    BroughtForwardBalance = dbBalance.bf_bal,
                    AttorneyBalance = dbBalance.att_bal + dbBalance.att_int + dbBalance.att_coll
                };

                // The first row seen for an account creates its list. Within a chunk the ORDER BY
                // delivers an account's rows together in type order, so later rows append after
                // it.
                if (!result.TryGetValue(dbBalance.acc, out var balanceList))
                {
                    balanceList = new List<BalanceRecord>();
                    result[dbBalance.acc] = balanceList;
                }

                balanceList.Add(balanceRecord);
            }
        }

        // Add empty lists for accounts with no balance records (so caller knows they were queried)
        foreach (var account in accountList)
        {
            // Every requested account ends up as a key, holding an empty list when no balance row
            // came back; a number repeated in the input still maps to a single key.
            if (!result.ContainsKey(account))
                result[account] = new List<BalanceRecord>();
        }

        return result;
    }

    /// <summary>
    /// Retrieve consumer accounts using cursor-based pagination (no OFFSET).
    /// Queries WHERE AccNo > afterAccount for efficiency.
    /// </summary>
    public async Task<List<Domain.Statements.ConsumerInformation>> GetConsumerAccountsPageAsync(
        decimal startAccount,
        decimal endAccount,
        decimal afterAccount,
        int limit,
        bool requirePrintFlag = false,
        CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(Muncmf.GetDatabaseName());

        // With requirePrintFlag set, only rows whose print-acc is 1 are returned; otherwise no
        // print condition is added.
        var printFilter = requirePrintFlag ? "AND \"print-acc\" = 1" : "";
        // Keyset paging: rows strictly after afterAccount, inside the inclusive start-end range
        // and below 999999999999, ordered ascending, at most limit of them. With range 1000 to
        // 2000, afterAccount 0 and limit 2, a first page of 1001 and 1005 is followed by passing
        // 1005 as afterAccount; an empty list marks the end.
        var sql = $@"SELECT TOP {limit}
    ""acc"" AS acc,
    SUBSTRING(""name"", 1, 60) AS name,
    SUBSTRING(""addr1"", 1, 60) AS addr1,
    SUBSTRING(""addr2"", 1, 50) AS addr2,
    SUBSTRING(""addr3"", 1, 50) AS addr3,
    SUBSTRING(""pcode"", 1, 8) AS pcode,
    SUBSTRING(""lang"", 1, 2) AS lang,
    ""erf-no"" AS erf_no,
    SUBSTRING(""st-name"", 1, 50) AS st_name,
    SUBSTRING(""st-no"", 1, 10) AS st_no,
    SUBSTRING(""phone"", 1, 60) AS phone,
    SUBSTRING(""email"", 1, 140) AS email,
    SUBSTRING(""vat-reg-no"", 1, 30) AS vat_reg_no,
    SUBSTRING(""m-or-y"", 1, 2) AS m_or_y,
    ""print-acc"" AS print_acc
FROM {Muncmf.GetTableName()}
WHERE ""company"" = ?
  AND ""acc"" > ?
  AND ""acc"" >= ?
  AND ""acc"" <= ?
  AND ""acc"" < 999999999999
  {printFilter}
ORDER BY ""acc""";

        // Properties follow the marker order: company, afterAccount, then the range bounds.
        var dbResults = await connection.QueryAsync<Muncmf>(
            sql,
            new {
                companyNumber = _configuration.Company,
                afterAccount,
                startAccount,
                endAccount
            });

        return dbResults.Select(MapToConsumerInformation).ToList();
    }

    /// <summary>
    /// One page's worth of account identity <i>and</i> balances for a debtor-age report — the
    /// <c>muncmf</c> rows (cursor-paged) bundled with their <c>munbmf</c> balance records. The
    /// balance query needs a connection; the account query's connection is scoped to it, so the
    /// two are fetched together while both are open.
    /// </summary>
    public async Task<DebtorBalancePage> GetDebtorBalancePageAsync(
        decimal startAccount,
        decimal endAccount,
        decimal afterAccount,
        int limit,
        CancellationToken cancellationToken = default)
    {
        // Both queries read one company's data, so they target a single database and share one
        // connection. muncmf.inc and munbmf.inc co-locate in the inc database; guard that
        // assumption rather than silently reading balances from the wrong database.
        var database = Muncmf.GetDatabaseName();
        // Each table entity reports its own database; the names are compared ignoring case, and a
        // mismatch throws before any connection is opened.
        if (!string.Equals(database, Munbmf.GetDatabaseName(), StringComparison.OrdinalIgnoreCase))
        {
            throw new InvalidOperationException("muncmf and munbmf are expected in the same database; the balance page reads both on one connection.");
        }

        using var connection = await _connectionManager.GetConnectionAsync(database);

        // Accounts are read first because their numbers form the IN list of the balance query that
        // follows on the same open connection.
        var accounts = await QueryDebtorAccountsPageAsync(connection, startAccount, endAccount, afterAccount, limit);

        // An empty page skips the balance query and pairs an empty account list with an empty
        // dictionary; otherwise every account on the page gets a dictionary entry, empty when it
        // has no balances.
        var balances = accounts.Count == 0
            ? new Dictionary<decimal, List<BalanceRecord>>()
            : await QueryBalancesAsync(connection, accounts.Select(a => a.AccountNumber).ToList());

        // Bundles the account rows and their balances in one result.
        return new DebtorBalancePage(accounts, balances);
    }

    /// <summary>
    /// The (slim) <c>muncmf</c> page query used by the balance page: cursor-paged accounts in an
    /// account range, mapped to <see cref="DebtorAccountRow"/>. Slim so a full-range age listing
    /// (hundreds of thousands of rows) doesn't drag SUBSTRING'd address/contact columns along.
    /// </summary>
    private async Task<List<DebtorAccountRow>> QueryDebtorAccountsPageAsync(
        IDbConnection connection,
        decimal startAccount,
        decimal endAccount,
        decimal afterAccount,
        int limit)
    {
        // Same cursor conditions as GetConsumerAccountsPageAsync, but with no print filter and
        // only account number, truncated name and active status selected.
        var sql = $@"SELECT TOP {limit}
    ""acc"" AS acc,
    SUBSTRING(""name"", 1, 60) AS name,
    ""active"" AS active
FROM {Muncmf.GetTableName()}
WHERE ""company"" = ?
  AND ""acc"" > ?
  AND ""acc"" >= ?
  AND ""acc"" <= ?
  AND ""acc"" < 999999999999
ORDER BY ""acc""";

        _logger.LogDebug(
            "Getting debtor accounts page: range {StartAccount}-{EndAccount}, after {AfterAccount}, limit {Limit}",
            startAccount, endAccount, afterAccount, limit);

        // Properties follow the marker order: company, afterAccount, startAccount, endAccount.
        var dbResults = await connection.QueryAsync<Muncmf>(
            sql,
            new {
                companyNumber = _configuration.Company,
                afterAccount,
                startAccount,
                endAccount
            });

        // Active is copied as the raw stored value, with no conversion to a boolean here.
        return dbResults.Select(e => new DebtorAccountRow
        {
            AccountNumber = e.acc,
            Name = e.name,
            Active = e.active
        }).ToList();
    }

    /// <summary>
    /// Map database entity to domain entity
    /// </summary>
    private static Domain.Statements.ConsumerInformation MapToConsumerInformation(Muncmf dbEntity)
    {
        // A null or empty m-or-y becomes "Y", so MonthlyOrYearly is never empty; every other
        // member is copied as read.
        return new Domain.Statements.ConsumerInformation
        {
            AccountNumber = dbEntity.acc,
            Name = dbEntity.name,
            Address1 = dbEntity.addr1,
            Address2 = dbEntity.addr2,
            Address3 = dbEntity.addr3,
            PostalCode = dbEntity.pcode,
            Language = dbEntity.lang,
            ErfNumber = dbEntity.erf_no,
            StreetName = dbEntity.st_name,
            StreetNumber = dbEntity.st_no,
            Phone = dbEntity.phone,
            Email = dbEntity.email,
            VatRegistrationNumber = dbEntity.vat_reg_no,
            MonthlyOrYearly = string.IsNullOrEmpty(dbEntity.m_or_y) ? "Y" : dbEntity.m_or_y
        };
    }

    /// <summary>
    /// Map database entity to debtor enquiry domain entity (complete detail)
    /// </summary>
    private static Domain.Enquiry.ConsumerEnquiry MapToConsumerEnquiry(Muncmf dbEntity)
    {
        // Enquiry results carry both ActiveStatus, the raw value, and IsActive, true only for 1. A
        // last-payment date equal to DateTime.MinValue becomes null, so that value surfaces as no
        // date at all.
        return new Domain.Enquiry.ConsumerEnquiry
        {
            AccountNumber = dbEntity.acc,
            Name = dbEntity.name,
            Address1 = dbEntity.addr1,
            Address2 = dbEntity.addr2,
            Address3 = dbEntity.addr3,
            PostalCode = dbEntity.pcode,
            Language = dbEntity.lang,
            ErfNumber = dbEntity.erf_no,
            StreetName = dbEntity.st_name,
            StreetNumber = dbEntity.st_no,
            Phone = dbEntity.phone,
            CellPhone = dbEntity.cell,
            Email = dbEntity.email,
            VatRegistrationNumber = dbEntity.vat_reg_no,
            IdNumber = dbEntity.idno,
            EmployerCode = dbEntity.employer,
            EmployeeReferenceNumber = dbEntity.emp_ref_no,
            ActiveStatus = dbEntity.active,
            IsActive = dbEntity.active == 1,
            OtherAccountNumber = dbEntity.other_acc,
            Balance = dbEntity.balance,
            BroughtForwardBalance = dbEntity.bf_bal,
            LastPaymentAmount = dbEntity.last_pay_amt,
            LastPaymentDate = dbEntity.last_pay_dte == DateTime.MinValue ? null : dbEntity.last_pay_dte,
            LastPaymentReference = dbEntity.last_pay_ref,
            LegalAccountNumber = dbEntity.legal_acc,
            Owner = dbEntity.owner,
            IsStaff = dbEntity.staff,
            ConsumerCode = dbEntity.cons_code,
            FreeDetails = dbEntity.free_dtls
        };
    }
}
