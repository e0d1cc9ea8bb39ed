/*
 * Reads and writes the income side of receipting with Dapper on two databases chosen from entity
 * metadata: inc for consumers, balances, history and GL staging, and rec for income codes and
 * their banks. Lookups open a connection per call. Posting methods use the caller's connection and
 * transaction, so balance, history, master and sequence changes commit or roll back together. All
 * SQL uses positional ? placeholders, so each anonymous argument object must list its properties
 * in placeholder order, and a value used twice is passed twice under different names. Balance
 * columns pass through Parse, Reduce and Join.
 */
using System.Data;
using System.Globalization;
using Dapper;
using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;
using Telvonex.Dalrofen.Modules.Receipting.Domain.Saga;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Entities.Inc;
using Telvonex.Dalrofen.Shared.Entities.Rec;
using static Telvonex.Dalrofen.Shared.Metadata.TableMetadataExtensions;

namespace Telvonex.Dalrofen.Modules.Receipting.Persistence;

/// <summary>
/// Income-side data: consumers and their balances (inc: muncmf, munbmf, muntyp, munthf, muntdf,
/// inccof, incparm, mungltr) and the income codes (rec: municf, municf-banks).
/// munbmf bal / interest / collect hold one amount per aging bucket, separated by ';'.
/// </summary>
internal sealed class IncomeRepository : IIncomeRepository
{
    /// <summary>
    /// The inclabel keys of two incparm rows read in GetAutoAllocationConfigAsync. The first row's
    /// value becomes LeftoverMode exactly as stored. The second is parsed as a list of consumer
    /// types into LumpSumBlockedConsumerTypes.
    /// </summary>
    private const string LeftoverModeLabel = "MUN535-ZZRESID";
    private const string BlockedConsumerTypesLabel = "MUN535-ZZWARNCONS";
    /// <summary>
    /// Used only to open connections; the posting methods work on the connection and transaction
    /// the caller passes in.
    /// </summary>
    private readonly IConnectionManager _connections;

    public IncomeRepository(IConnectionManager connections) => _connections = connections;

    /// <summary>
    /// Each call begins opening a new connection. The methods that receive the task await it and
    /// dispose the connection with using.
    /// </summary>
    private Task<IDbConnection> Inc() => _connections.GetConnectionAsync(GetDatabaseName<Munbmf>());
    private Task<IDbConnection> Rec() => _connections.GetConnectionAsync(GetDatabaseName<Municf>());

    /// <summary>
    /// Returns the first column of the first row, or default(T) when no row comes back. That is 0
    /// for int and null for a nullable type, which the callers below rely on.
    /// </summary>
    private async Task<T?> ScalarAsync<T>(Task<IDbConnection> open, string sql, object? args, CancellationToken ct)
    {
        using var connection = await open;
        return await connection.QueryFirstOrDefaultAsync<T>(new CommandDefinition(sql, args, cancellationToken: ct));
    }

    /// <summary>
    /// Counts are compared with zero, so any number of matching rows gives true and none gives
    /// false.
    /// </summary>
    private async Task<bool> ExistsAsync(Task<IDbConnection> open, string sql, object args, CancellationToken ct)
        => await ScalarAsync<int>(open, sql, args, ct) > 0;

    #region Validation

    /// <summary>
    /// The code is matched exactly, without trimming or case folding.
    /// </summary>
    public Task<bool> IncomeCodeExistsAsync(string incomeCode, CancellationToken cancellationToken = default)
        => ExistsAsync(Rec(), $"SELECT COUNT(*) FROM {GetTableName<Municf>()} WHERE code = ?", new { incomeCode }, cancellationToken);

    /// <summary>
    /// A balance type counts as existing when muntyp has a row for it; both method names run the
    /// same query.
    /// </summary>
    public Task<bool> BalanceTypeExistsAsync(int bmfType, CancellationToken cancellationToken = default)
        => MuntypRowExistsAsync(bmfType, cancellationToken);

    public Task<bool> MuntypRowExistsAsync(int bmfType, CancellationToken cancellationToken = default)
        => ExistsAsync(Inc(), $"SELECT COUNT(*) FROM {GetTableName<Muntyp>()} WHERE \"bmf-type\" = ?", new { bmfType }, cancellationToken);

    public Task<bool> ValidateConsumerAccountAsync(decimal accountNumber, CancellationToken cancellationToken = default)
        => ExistsAsync(Inc(), $"SELECT COUNT(*) FROM {GetTableName<Muncmf>()} WHERE acc = ?", new { accountNumber }, cancellationToken);

    public Task<bool> ValidateMeterAsync(string meterNumber, decimal accountNumber, CancellationToken cancellationToken = default)
        => ExistsAsync(Inc(), $"SELECT COUNT(*) FROM {GetTableName<Munrmf>()} WHERE \"meter-no\" = ? AND acc = ?", new { meterNumber, accountNumber }, cancellationToken);

    public Task<bool> ValidateJobAsync(int jobNumber, CancellationToken cancellationToken = default)
        => ExistsAsync(Inc(), $"SELECT COUNT(*) FROM {GetTableName<Munimf>()} WHERE \"ref\" = ?", new { jobNumber }, cancellationToken);

    public Task<bool> ValidateEmployerAsync(int employerNumber, CancellationToken cancellationToken = default)
        => ExistsAsync(Inc(), $"SELECT COUNT(*) FROM {GetTableName<Munemf>()} WHERE \"emp-no\" = ?", new { employerNumber }, cancellationToken);

    /// <summary>
    /// Returns false both when the account does not exist and when its accept-cheq flag is not 1.
    /// </summary>
    public Task<bool> AcceptsChequeAsync(decimal accountNumber, CancellationToken cancellationToken = default)
        => ExistsAsync(Inc(), $"SELECT COUNT(*) FROM {GetTableName<Muncmf>()} WHERE acc = ? AND \"accept-cheq\" = 1", new { accountNumber }, cancellationToken);

    /// <summary>
    /// Sums tot-amt over the job's rows marked "I". With no such rows SUM yields null, and null
    /// compared with 0 is false, so a missing job reads as having no outstanding balance. A sum of
    /// 0 or below is false too.
    /// </summary>
    public async Task<bool> HasOutstandingBalanceAsync(int jobNumber, CancellationToken cancellationToken = default)
        => await ScalarAsync<decimal?>(Inc(), $"SELECT SUM(\"tot-amt\") FROM {GetTableName<Munimf>()} WHERE \"ref\" = ? AND \"i-or-c\" = ?", new { jobNumber, ic = "I" }, cancellationToken) > 0m;

    /// <summary>An account that is no longer active (muncmf.active other than 1) with a zero balance.</summary>
    public Task<bool> IsFinalizedWithZeroBalanceAsync(decimal accountNumber, CancellationToken cancellationToken = default)
        => ExistsAsync(Inc(), $"SELECT COUNT(*) FROM {GetTableName<Muncmf>()} WHERE acc = ? AND active <> 1 AND balance = 0", new { accountNumber }, cancellationToken);

    #endregion

    #region Balances and allocation setup

    /// <summary>
    /// Reads balances on a connection of its own with no transaction, for checks outside posting.
    /// GetDebtorBalancesAsync reads through the caller's transaction, so it sees balance changes
    /// already made in that posting.
    /// </summary>
    public async Task<List<ConsumerBalance>> GetConsumerBalancesAsync(decimal accountNumber, CancellationToken cancellationToken = default)
    {
        using var connection = await Inc();
        var balances = await ReadBalancesAsync(connection, null, accountNumber, cancellationToken);
        return balances.Select(b => new ConsumerBalance
        {
            AccountNumber = b.AccountNumber,
            BalanceType = b.BalanceType,
            TotalOutstanding = b.TotalOutstanding,
            ReceiptCode = b.ReceiptCode
        }).ToList();
    }

    public async Task<List<DebtorBalance>> GetDebtorBalancesAsync(decimal accountNumber, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default)
        => await ReadBalancesAsync(connection, transaction, accountNumber, cancellationToken);

    private static async Task<List<DebtorBalance>> ReadBalancesAsync(IDbConnection connection, IDbTransaction? transaction, decimal accountNumber, CancellationToken ct)
    {
        // Returns one row per balance type of the account, in type order. The vat-amt alias maps
        // the hyphenated column onto the entity's vat_amt property, as the other aliases in this
        // class do.
        var rows = await connection.QueryAsync<Munbmf>(new CommandDefinition(
            $"SELECT acc, type, bal, interest, collect, \"vat-amt\" AS vat_amt FROM {GetTableName<Munbmf>()} WHERE acc = ? ORDER BY type",
            new { accountNumber }, transaction, cancellationToken: ct));
        // All muntyp rows are read once and turned into a map from type to receipt code. If a type
        // appears more than once, the first row returned wins, and a null code becomes empty.
        var codes = (await connection.QueryAsync<Muntyp>(new CommandDefinition(
            $"SELECT \"bmf-type\" AS bmf_type, \"rcpt-code\" AS rcpt_code FROM {GetTableName<Muntyp>()}", null, transaction, cancellationToken: ct)))
            .GroupBy(t => t.bmf_type).ToDictionary(g => g.Key, g => g.First().rcpt_code?.Trim() ?? string.Empty);
        // Each part is the sum of its buckets: a bal of "100;40.5;0" gives a CapitalOutstanding of
        // 140.5. A balance type with no muntyp row gets an empty receipt code.
        return rows.Select(r => new DebtorBalance
        {
            AccountNumber = r.acc,
            BalanceType = r.type,
            CapitalOutstanding = Parse(r.bal).Sum(),
            InterestOutstanding = Parse(r.interest).Sum(),
            CollectionOutstanding = Parse(r.collect).Sum(),
            VatAmount = r.vat_amt,
            ReceiptCode = codes.GetValueOrDefault(r.type, string.Empty)
        }).ToList();
    }

    public async Task<AutoAllocationConfig> GetAutoAllocationConfigAsync(CancellationToken cancellationToken = default)
    {
        using var connection = await Inc();
        // With several inccof rows the lowest company is used. With none, control is null, the
        // priority order comes out empty and the residual type is 0.
        var control = (await connection.QueryAsync<Inccof>(new CommandDefinition(
            $"SELECT \"mun-bmf-ord\" AS mun_bmf_ord, \"mun-resid-cr\" AS mun_resid_cr FROM {GetTableName<Inccof>()} ORDER BY company",
            cancellationToken: cancellationToken))).FirstOrDefault();
        var leftover = await ParameterAsync(connection, LeftoverModeLabel, cancellationToken);
        var blocked = await ParameterAsync(connection, BlockedConsumerTypesLabel, cancellationToken);
        var residualType = control?.mun_resid_cr ?? 0;
        // The code lookup is skipped when the residual type equals BlankBalanceType. Otherwise a
        // missing muntyp row leaves the code null, which becomes empty below.
        var residualCode = residualType == AutoAllocationConfig.BlankBalanceType
            ? null
            : await connection.QueryFirstOrDefaultAsync<string>(new CommandDefinition(
                $"SELECT \"rcpt-code\" FROM {GetTableName<Muntyp>()} WHERE \"bmf-type\" = ?", new { residualType }, cancellationToken: cancellationToken));
        // PriorityOrder keeps the configured order: a mun-bmf-ord of "3, 1;2" gives 3, 1, 2, with
        // entries equal to BlankBalanceType removed. Blocked consumer types are parsed the same
        // way but kept as read.
        return new AutoAllocationConfig
        {
            PriorityOrder = ParseInts(control?.mun_bmf_ord).Where(t => t != AutoAllocationConfig.BlankBalanceType).ToArray(),
            LumpSumBlockedConsumerTypes = ParseInts(blocked).ToArray(),
            LeftoverMode = leftover,
            ResidualCreditBalanceType = residualType,
            ResidualCreditIncomeCode = residualCode?.Trim() ?? string.Empty
        };
    }

    /// <summary>
    /// Returns the incvalue of the row with this label, or null when there is none. The value is
    /// not trimmed.
    /// </summary>
    private static Task<string?> ParameterAsync(IDbConnection connection, string label, CancellationToken ct)
        => connection.QueryFirstOrDefaultAsync<string?>(new CommandDefinition(
            $"SELECT incvalue FROM {GetTableName<Incparm>()} WHERE inclabel = ?", new { label }, cancellationToken: ct));

    public async Task<(int? ConsumerType, string ConsumerTypeName)> GetConsumerTypeAsync(decimal accountNumber, CancellationToken cancellationToken = default)
    {
        using var connection = await Inc();
        var type = await connection.QueryFirstOrDefaultAsync<int?>(new CommandDefinition(
            $"SELECT \"cons-code\" FROM {GetTableName<Muncmf>()} WHERE acc = ?", new { accountNumber }, cancellationToken: cancellationToken));
        // Null both for a missing account and for an account whose cons-code is null. In both
        // cases the name query is skipped.
        if (type is null) return (null, string.Empty);
        var name = await connection.QueryFirstOrDefaultAsync<string?>(new CommandDefinition(
            $"SELECT \"des-eng\" FROM {GetTableName<Muncdesc>()} WHERE type = ?", new { type }, cancellationToken: cancellationToken));
        return (type, name?.Trim() ?? string.Empty);
    }

    public async Task<(bool IsEnabled, bool UsesStagedData)> GetGeneralLedgerInterfaceAsync(CancellationToken cancellationToken = default)
    {
        using var connection = await Inc();
        // Without an inccof row both flags are false, and a row with null flags reads false as
        // well.
        var row = (await connection.QueryAsync<Inccof>(new CommandDefinition(
            $"SELECT \"mun-gl-iface\" AS mun_gl_iface, \"mun-gl-online\" AS mun_gl_online FROM {GetTableName<Inccof>()} ORDER BY company",
            cancellationToken: cancellationToken))).FirstOrDefault();
        // The second value reads "online": live posting when on, staging in mungltr when off.
        return (row?.mun_gl_iface == true, row?.mun_gl_online == true);
    }

    public async Task StageGeneralLedgerEntryAsync(string account, decimal amount, bool isDebit, decimal linkNo, DateTime transactionDate,
        string description, string operatorCode, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default)
    {
        // The amount is stored unsigned, and the direction goes in d-or-c: isDebit false with an
        // amount of -250 writes "C" and 250. The description is fitted to 60 characters, and only
        // the date part of transactionDate is kept.
        await connection.ExecuteAsync(new CommandDefinition(
            $"INSERT INTO {GetTableName<Mungltr>()} (\"prog-name\", \"d-or-c\", \"tr-date\", account, amount, descr, \"link-no\", signon) VALUES (?, ?, ?, ?, ?, ?, ?, ?)",
            new
            {
                prog = "RE", dc = isDebit ? "D" : "C", date = transactionDate.Date, account, amount = Math.Abs(amount),
                descr = FreeTextColumn.Fit(description, 60), linkNo, operatorCode
            }, transaction, cancellationToken: cancellationToken));
    }

    #endregion

    #region Debtor posting

    /// <summary>
    /// Reduces one balance type: interest and collection by the given parts, capital from the oldest
    /// bucket down (a capital part beyond the debt leaves a credit in the current bucket), and the VAT
    /// owed. Negative parts (a reversal) are added back to the current bucket.
    /// </summary>
    public async Task UpdateDebtorBalanceAsync(decimal accountNumber, string balanceType, decimal capitalAmount, decimal interestAmount, decimal collectionAmount,
        decimal vatToReduce, string allocationStrategy, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default)
    {
        // balanceType must be an integer string; other text throws before the database is touched.
        // A missing balance row also throws, so nothing is written.
        var type = int.Parse(balanceType, CultureInfo.InvariantCulture);
        var row = await connection.QueryFirstOrDefaultAsync<Munbmf>(new CommandDefinition(
            $"SELECT bal, interest, collect, \"vat-amt\" AS vat_amt FROM {GetTableName<Munbmf>()} WHERE acc = ? AND type = ?",
            new { accountNumber, type }, transaction, cancellationToken: cancellationToken))
            ?? throw new InvalidOperationException($"Account {accountNumber} has no balance of type {balanceType}");
        // All three lists are reduced in memory and written back in one update, with last-upd set
        // to today. vat-amt is lowered by vatToReduce directly and is not split into buckets.
        await connection.ExecuteAsync(new CommandDefinition(
            $"UPDATE {GetTableName<Munbmf>()} SET bal = ?, interest = ?, collect = ?, \"vat-amt\" = ?, \"last-upd\" = ? WHERE acc = ? AND type = ?",
            new
            {
                bal = Join(Reduce(Parse(row.bal), capitalAmount)),
                interest = Join(Reduce(Parse(row.interest), interestAmount)),
                collect = Join(Reduce(Parse(row.collect), collectionAmount)),
                vat = row.vat_amt - vatToReduce,
                updated = DateTime.Today,
                accountNumber,
                type
            }, transaction, cancellationToken: cancellationToken));
    }

    public async Task UpsertResidualCreditBalanceAsync(decimal accountNumber, string bmfType, decimal creditAmount, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default)
    {
        var type = int.Parse(bmfType, CultureInfo.InvariantCulture);
        var exists = await connection.ExecuteScalarAsync<int>(new CommandDefinition(
            $"SELECT COUNT(*) FROM {GetTableName<Munbmf>()} WHERE acc = ? AND type = ?", new { accountNumber, type }, transaction, cancellationToken: cancellationToken));
        // A type the account does not hold yet gets a zero row first, so the update below always
        // finds one.
        if (exists == 0)
        {
            await connection.ExecuteAsync(new CommandDefinition(
                $"INSERT INTO {GetTableName<Munbmf>()} (acc, type, bal, interest, collect, \"last-upd\") VALUES (?, ?, ?, ?, ?, ?)",
                new { accountNumber, type, bal = "0", interest = "0", collect = "0", updated = DateTime.Today }, transaction, cancellationToken: cancellationToken));
        }
        // The credit is applied as a capital reduction. On a fresh zero row the loop in Reduce
        // takes nothing, and the whole amount lands on the current bucket: a credit of 75 leaves
        // bal at "-75". On an existing row with debt, the debt is reduced first and only the rest
        // becomes credit.
        await UpdateDebtorBalanceAsync(accountNumber, bmfType, creditAmount, 0m, 0m, 0m, "ResidualCredit", connection, transaction, cancellationToken);
    }

    public async Task CreateDebtorTransactionHistoryAsync(decimal accountNumber, DateTime transactionDate, int sequenceNumber, string documentType, string reference,
        decimal amount, decimal vatAmount, string balanceType, decimal linkNo, int period, int statSeq, decimal glAccountNo, IDbConnection connection, IDbTransaction transaction,
        string currencyCode = "", decimal exchangeRate = 0, decimal currencyAmount = 0, string operatorCode = "", CancellationToken cancellationToken = default)
    {
        // Writes one history row. documentType and balanceType arrive as text and are parsed to
        // integers. creation-date is today and eff-date is the transaction date. The nineteen
        // properties follow the nineteen placeholders in order.
        await connection.ExecuteAsync(new CommandDefinition(
            $"INSERT INTO {GetTableName<Munthf>()} (acc, \"tr-date\", \"seq-no\", dt, \"ref\", amt, \"bmf-type\", \"stat-seq\", \"vat-amt\", period, \"gl-acct-no\", prog, " +
            "\"login-code\", \"link-no\", \"creation-date\", \"eff-date\", curr_code, xchg_rate, curr_amount) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
            new
            {
                accountNumber, date = transactionDate.Date, sequenceNumber, dt = int.Parse(documentType, CultureInfo.InvariantCulture), reference,
                amount, type = int.Parse(balanceType, CultureInfo.InvariantCulture), statSeq, vatAmount, period, glAccountNo, prog = "RE",
                operatorCode, linkNo, created = DateTime.Today, eff = transactionDate.Date, currencyCode, exchangeRate, currencyAmount
            }, transaction, cancellationToken: cancellationToken));
    }

    public async Task CreatePrintTransactionAsync(decimal accountNumber, DateTime transactionDate, int sequenceNumber, string documentType, string reference,
        decimal amount, decimal vatAmount, string balanceType, int statSeq, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default)
    {
        // The muntdf row has the same key and amount fields as the history row, but no period, GL
        // account, operator, link or currency fields.
        await connection.ExecuteAsync(new CommandDefinition(
            $"INSERT INTO {GetTableName<Muntdf>()} (acc, \"tr-date\", \"seq-no\", dt, \"ref\", amt, \"bmf-type\", \"stat-seq\", \"vat-amt\", prog, \"eff-date\") VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
            new
            {
                accountNumber, date = transactionDate.Date, sequenceNumber, dt = int.Parse(documentType, CultureInfo.InvariantCulture), reference,
                amount, type = int.Parse(balanceType, CultureInfo.InvariantCulture), statSeq, vatAmount, prog = "RE", eff = transactionDate.Date
            }, transaction, cancellationToken: cancellationToken));
    }

    public async Task UpdateDebtorMasterAsync(decimal accountNumber, decimal paymentAmount, DateTime paymentDate, string paymentReference, IDbConnection connection,
        IDbTransaction transaction, DebtorMasterSnapshot? existingSnapshot = null, CancellationToken cancellationToken = default)
    {
        // Sets the last-payment fields and lowers balance by the payment. paymentAmount appears
        // twice because each placeholder needs its own property. The reference is fitted to 16
        // characters, and only the date part of paymentDate is stored.
        await connection.ExecuteAsync(new CommandDefinition(
            $"UPDATE {GetTableName<Muncmf>()} SET \"last-pay-amt\" = ?, \"last-pay-dte\" = ?, \"last-pay-ref\" = ?, balance = balance - ? WHERE acc = ?",
            new { paymentAmount, date = paymentDate.Date, reference = FreeTextColumn.Fit(paymentReference, 16), paid = paymentAmount, accountNumber },
            transaction, cancellationToken: cancellationToken));
    }

    public async Task<DebtorMasterSnapshot?> GetDebtorMasterSnapshotAsync(decimal accountNumber, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default)
    {
        // Captures the last-payment fields so that RestoreDebtorMasterAsync can put them back
        // later. Returns null when the account does not exist, and treats DateTime.MinValue as no
        // previous payment date.
        var row = await connection.QueryFirstOrDefaultAsync<Muncmf>(new CommandDefinition(
            $"SELECT acc, \"last-pay-dte\" AS last_pay_dte, \"last-pay-amt\" AS last_pay_amt, \"last-pay-ref\" AS last_pay_ref FROM {GetTableName<Muncmf>()} WHERE acc = ?",
            new { accountNumber }, transaction, cancellationToken: cancellationToken));
        return row is null ? null : new DebtorMasterSnapshot
        {
            AccountNumber = row.acc,
            PreviousLastPayDate = row.last_pay_dte == DateTime.MinValue ? null : row.last_pay_dte,
            PreviousLastPayAmount = row.last_pay_amt,
            PreviousLastPayRef = row.last_pay_ref?.Trim() ?? string.Empty
        };
    }

    /// <summary>Puts the last-payment fields back and adds the payment back to the balance, only while the row still shows this posting.</summary>
    public async Task RestoreDebtorMasterAsync(DebtorMasterSnapshot snapshot, DateTime expectedPayDate, decimal expectedPayAmount, IDbConnection connection,
        IDbTransaction transaction, CancellationToken cancellationToken = default)
    {
        // The WHERE clause compares last-pay-dte and last-pay-amt with the values the posting
        // wrote. If a later payment has replaced them, no row matches and nothing is restored,
        // without any error. balance + expectedPayAmount undoes the subtraction made by
        // UpdateDebtorMasterAsync.
        await connection.ExecuteAsync(new CommandDefinition(
            $"UPDATE {GetTableName<Muncmf>()} SET \"last-pay-amt\" = ?, \"last-pay-dte\" = ?, \"last-pay-ref\" = ?, balance = balance + ? " +
            "WHERE acc = ? AND \"last-pay-dte\" = ? AND \"last-pay-amt\" = ?",
            new
            {
                snapshot.PreviousLastPayAmount, date = snapshot.PreviousLastPayDate, snapshot.PreviousLastPayRef, expectedPayAmount,
                snapshot.AccountNumber, expected = expectedPayDate.Date, amount = expectedPayAmount
            }, transaction, cancellationToken: cancellationToken));
    }

    public Task<int> GetNextTdfSequenceAsync(decimal accountNumber, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default)
        => NextMasterSequenceAsync("\"last-tdf\"", accountNumber, connection, transaction, cancellationToken);

    public Task<int> GetNextThfSequenceAsync(decimal accountNumber, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default)
        => NextMasterSequenceAsync("\"last-thf\"", accountNumber, connection, transaction, cancellationToken);

    private static async Task<int> NextMasterSequenceAsync(string column, decimal accountNumber, IDbConnection connection, IDbTransaction transaction, CancellationToken ct)
    {
        // Reads the counter and writes it back plus one inside the caller's transaction: a
        // last-thf of 41 is updated to 42, and 42 is returned. A missing account or a null counter
        // throws. The column name is interpolated into the SQL, and only the two fixed names above
        // reach this method.
        var last = await connection.QueryFirstOrDefaultAsync<int?>(new CommandDefinition(
            $"SELECT {column} FROM {GetTableName<Muncmf>()} WHERE acc = ?", new { accountNumber }, transaction, cancellationToken: ct))
            ?? throw new InvalidOperationException($"Account {accountNumber} does not exist in muncmf");
        await connection.ExecuteAsync(new CommandDefinition(
            $"UPDATE {GetTableName<Muncmf>()} SET {column} = ? WHERE acc = ?", new { next = last + 1, accountNumber }, transaction, cancellationToken: ct));
        return last + 1;
    }

    /// <summary>
    /// Returns 0 when the document type has no muntdesc row or its stat-seq is null.
    /// </summary>
    public async Task<int> GetStatSeqForDocumentTypeAsync(int documentType, CancellationToken cancellationToken = default)
        => await ScalarAsync<int?>(Inc(), $"SELECT \"stat-seq\" FROM {GetTableName<Muntdesc>()} WHERE dt = ?", new { documentType }, cancellationToken) ?? 0;

    public async Task<decimal?> GetDebtorsControlAccountAsync(string balanceType, CancellationToken cancellationToken = default)
    {
        var account = await ScalarAsync<string?>(Inc(), $"SELECT \"dr-alloc\" FROM {GetTableName<Muntyp>()} WHERE \"bmf-type\" = ?",
            new { type = int.Parse(balanceType, CultureInfo.InvariantCulture) }, cancellationToken);
        // dr-alloc is stored as text; blank, unparsable or zero values all give null.
        return ParseDecimal(account);
    }

    #endregion

    #region Income codes

    /// <summary>
    /// Finds the bank for an income code in one currency; GetBankCodeFromIncomeCodeAsync below
    /// reads the code's single bank. Both return null when no row matches.
    /// </summary>
    public async Task<int?> GetBankCodeForCurrencyAsync(string incomeCode, string currencyCode, CancellationToken cancellationToken = default)
        => await ScalarAsync<int?>(Rec(), $"SELECT bank FROM {GetTableName<MunicfBanks>()} WHERE code = ? AND currency = ?", new { incomeCode, currencyCode }, cancellationToken);

    public async Task<int?> GetBankCodeFromIncomeCodeAsync(string incomeCode, CancellationToken cancellationToken = default)
        => await ScalarAsync<int?>(Rec(), $"SELECT bank FROM {GetTableName<Municf>()} WHERE code = ?", new { incomeCode }, cancellationToken);

    public async Task<decimal?> GetVatPercentageForIncomeCodeAsync(string incomeCode, CancellationToken cancellationToken = default)
        => await ScalarAsync<decimal?>(Rec(), $"SELECT vat FROM {GetTableName<Municf>()} WHERE code = ?", new { incomeCode }, cancellationToken);

    /// <summary>The income code's GL account: municf.alloc, else municf.gl-alloc.</summary>
    public async Task<decimal?> GetIncomeCodeAllocationAccountAsync(string incomeCode, CancellationToken cancellationToken = default)
    {
        using var connection = await Rec();
        var row = await connection.QueryFirstOrDefaultAsync<Municf>(new CommandDefinition(
            $"SELECT alloc, \"gl-alloc\" AS gl_alloc FROM {GetTableName<Municf>()} WHERE code = ?", new { incomeCode }, cancellationToken: cancellationToken));
        if (row is null) return null;
        // A non-zero alloc wins. Otherwise gl-alloc is parsed as text, so an alloc of 0 with a
        // gl-alloc of " 4100 " gives 4100, and a zero or blank gl-alloc gives null.
        return row.alloc != 0m ? row.alloc : ParseDecimal(row.gl_alloc);
    }

    #endregion

    /// <summary>
    /// A null or empty column gives an empty list. Each unparsable bucket becomes 0 so that bucket
    /// positions are kept: "12.50;x;3" reads as 12.50, 0, 3.
    /// </summary>
    internal static List<decimal> Parse(string? values) => string.IsNullOrEmpty(values)
        ? new List<decimal>()
        : values.Split(';').Select(s => decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var d) ? d : 0m).ToList();

    /// <summary>
    /// Invariant culture keeps '.' as the decimal point whatever the server locale, matching how
    /// Parse reads the values back.
    /// </summary>
    private static string Join(IEnumerable<decimal> values) => string.Join(";", values.Select(v => v.ToString(CultureInfo.InvariantCulture)));

    /// <summary>
    /// Splits on commas or semicolons and drops blank entries. An entry that is not an integer
    /// becomes 0 rather than being skipped.
    /// </summary>
    private static IEnumerable<int> ParseInts(string? values) => (values ?? string.Empty)
        .Split(new[] { ',', ';' }, StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries)
        .Select(s => int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) ? i : 0);

    private static decimal? ParseDecimal(string? value)
        => decimal.TryParse(value?.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out var d) && d != 0m ? d : null;

    /// <summary>Takes an amount off the buckets, oldest (last) first; what is left over goes on the current bucket.</summary>
    private static List<decimal> Reduce(List<decimal> buckets, decimal amount)
    {
        // An empty list gets a single current bucket, so there is always a place for a credit or a
        // leftover.
        if (buckets.Count == 0) buckets.Add(0m);
        // A zero or negative amount is subtracted from the current bucket, which adds a reversal
        // back: -30 on [10, 20] gives [40, 20].
        if (amount <= 0m)
        {
            buckets[0] -= amount;
            return buckets;
        }
        // Walks from the oldest bucket to the newest and skips buckets that are zero or in credit:
        // 120 on [0, 40, 100] takes 100, then 20, and leaves [0, 20, 0].
        for (var i = buckets.Count - 1; i >= 0 && amount > 0m; i--)
        {
            if (buckets[i] <= 0m) continue;
            var take = Math.Min(buckets[i], amount);
            buckets[i] -= take;
            amount -= take;
        }
        // Whatever the buckets could not absorb becomes a credit on the current bucket: 200 on [0,
        // 40, 100] leaves [-60, 0, 0]. The list passed in is changed in place and returned.
        buckets[0] -= amount;
        return buckets;
    }
}
