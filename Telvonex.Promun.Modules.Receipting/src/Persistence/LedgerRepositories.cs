/*
 * Three Dapper repositories that write receipts to the cashbook and general ledger and keep track
 * of posting runs. Methods that take a connection and a transaction run inside the caller's unit
 * of work, so a number bump, the row insert and the balance change all commit or roll back
 * together. Methods without them open and dispose their own connection through IConnectionManager.
 * All SQL uses positional `?` placeholders, so each argument object's members must stay in the
 * same order as the placeholders they fill. The cashbook and GL inserts first take the next
 * number, then write the row under it.
 */
using System.Data;
using System.Globalization;
using Dapper;
using Telvonex.Dalrofen.Modules.Receipting.Domain.Saga;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Entities.Exd;
using static Telvonex.Dalrofen.Shared.Metadata.TableMetadataExtensions;
using SagaRow = Telvonex.Dalrofen.Shared.Entities.Promun.SagaExecutionLog;

namespace Telvonex.Dalrofen.Modules.Receipting.Persistence;

/// <summary>The cashbook in exd: cshtdf entries, cshbnk banks, expcof interface flag.</summary>
internal sealed class CashbookRepository : ICashbookRepository
{
    private readonly IConnectionManager _connections;

    public CashbookRepository(IConnectionManager connections) => _connections = connections;

    /// <summary>Writes the entry under the bank's next sequence number and returns that number.</summary>
    public async Task<int> CreateCashbookTransactionAsync(int bankId, int period, DateTime transactionDate, decimal amount, string reference, string narration,
        int transactionType, decimal linkNo, IDbConnection connection, IDbTransaction transaction, string currencyCode = "", decimal exchangeRate = 0,
        decimal currencyAmount = 0, CancellationToken cancellationToken = default)
    {
        // The sequence is taken on the caller's transaction before the insert, so a rollback also
        // undoes the bank row's last-tdf bump. Both the date and eff-date columns get only the
        // date part of transactionDate, so the time of day is dropped. Reference and narration go
        // through FreeTextColumn.Fit with 20 and 60.
        var seq = await GetNextSequenceNumberAsync(bankId, period, connection, transaction, cancellationToken);
        await connection.ExecuteAsync(new CommandDefinition(
            $"INSERT INTO {GetTableName<Cshtdf>()} (bank, \"tdf-period\", \"tran-type\", \"tdf-refer\", \"tdf-date\", \"tdf-narrat\", \"tdf-amount\", \"tdf-seq-no\", " +
            "\"link-no\", \"eff-date\", curr_code, xchg_rate, curr_amount) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
            new
            {
                bankId, period, transactionType, reference = FreeTextColumn.Fit(reference, 20), date = transactionDate.Date, narration = FreeTextColumn.Fit(narration, 60),
                amount, seq, linkNo, eff = transactionDate.Date, currencyCode, exchangeRate, currencyAmount
            }, transaction, cancellationToken: cancellationToken));
        // The number returned is the one written. For example, if last-tdf was 41, the entry is
        // stored as 42, 42 is returned, and the bank row now holds 42.
        return seq;
    }

    /// <summary>
    /// The addition happens inside the UPDATE rather than as a read followed by a write, and a
    /// negative amount lowers the balance. If the bank has no row, no row changes and no error is
    /// raised.
    /// </summary>
    public Task UpdateBankBalanceAsync(int bankId, decimal amountToAdd, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default)
        => connection.ExecuteAsync(new CommandDefinition(
            $"UPDATE {GetTableName<Cshbnk>()} SET \"bnk-balance\" = \"bnk-balance\" + ? WHERE bank = ?", new { amountToAdd, bankId }, transaction, cancellationToken: cancellationToken));

    /// <summary>cshbnk.last-tdf + 1, kept on the bank row.</summary>
    public async Task<int> GetNextSequenceNumberAsync(int bankId, int period, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default)
    {
        // A missing bank row and a NULL last-tdf both come back as null, and either one throws
        // before anything is written.
        var last = await connection.QueryFirstOrDefaultAsync<int?>(new CommandDefinition(
            $"SELECT \"last-tdf\" FROM {GetTableName<Cshbnk>()} WHERE bank = ?", new { bankId }, transaction, cancellationToken: cancellationToken))
            ?? throw new InvalidOperationException($"Bank {bankId} is not set up in cshbnk");
        // Writes last + 1 back on the caller's transaction, so the bump stays uncommitted until
        // the caller commits.
        await connection.ExecuteAsync(new CommandDefinition(
            $"UPDATE {GetTableName<Cshbnk>()} SET \"last-tdf\" = ? WHERE bank = ?", new { next = last + 1, bankId }, transaction, cancellationToken: cancellationToken));
        return last + 1;
    }

    public async Task<string> GetBankGLAccountAsync(int bankId, CancellationToken cancellationToken = default)
    {
        using var connection = await _connections.GetConnectionAsync(GetDatabaseName<Cshbnk>());
        var account = await connection.QueryFirstOrDefaultAsync<string?>(new CommandDefinition(
            $"SELECT \"bnk-gl-acct\" FROM {GetTableName<Cshbnk>()} WHERE bank = ?", new { bankId }, cancellationToken: cancellationToken));
        // Returns an empty string when the bank has no row or the column is NULL. Otherwise the
        // value is trimmed.
        return account?.Trim() ?? string.Empty;
    }

    public async Task<int?> GetBankDepositTransactionTypeAsync(int bankId, CancellationToken cancellationToken = default)
    {
        using var connection = await _connections.GetConnectionAsync(GetDatabaseName<Cshbnk>());
        // Returns null when the bank has no row or the column is NULL.
        return await connection.QueryFirstOrDefaultAsync<int?>(new CommandDefinition(
            $"SELECT \"bnk-dep-dt\" FROM {GetTableName<Cshbnk>()} WHERE bank = ?", new { bankId }, cancellationToken: cancellationToken));
    }

    /// <summary>expcof.crd-csh-ifce.</summary>
    public async Task<bool> GetCashbookInterfaceAsync(CancellationToken cancellationToken = default)
    {
        using var connection = await _connections.GetConnectionAsync(GetDatabaseName<Expcof>());
        // Only the first company's row, by ORDER BY company, is used. The alias maps the
        // hyphenated column onto the Expcof property.
        var row = (await connection.QueryAsync<Expcof>(new CommandDefinition(
            $"SELECT \"crd-csh-ifce\" AS crd_csh_ifce FROM {GetTableName<Expcof>()} ORDER BY company", cancellationToken: cancellationToken))).FirstOrDefault();
        // No expcof rows, or a NULL flag, both give false.
        return row?.crd_csh_ifce == true;
    }
}

/// <summary>
/// The GL in exd: igltdf lines, iglabf balances (one amount per month of the year, ';'-separated),
/// iglamf accounts. The financial year ends in expcof.year-end-mm (12 when unset); a period is
/// financial year * 100 + month in the year.
/// </summary>
internal sealed class GLPostingRepository : IGLPostingRepository, IExpenditureRepository
{
    private readonly IConnectionManager _connections;

    public GLPostingRepository(IConnectionManager connections) => _connections = connections;

    /// <summary>
    /// True when at least one account row has that number.
    /// </summary>
    public async Task<bool> ValidateGLAccountAsync(decimal glAccountNumber, CancellationToken cancellationToken = default)
    {
        using var connection = await _connections.GetConnectionAsync(GetDatabaseName<Iglamf>());
        return await connection.ExecuteScalarAsync<int>(new CommandDefinition(
            $"SELECT COUNT(*) FROM {GetTableName<Iglamf>()} WHERE \"acct-no\" = ?", new { glAccountNumber }, cancellationToken: cancellationToken)) > 0;
    }

    /// <summary>iglamf.vatpro when the account's vat-status is Y, else 0.</summary>
    public async Task<decimal> GetVATPercentageAsync(decimal glAccountNumber, CancellationToken cancellationToken = default)
    {
        using var connection = await _connections.GetConnectionAsync(GetDatabaseName<Iglamf>());
        var row = await connection.QueryFirstOrDefaultAsync<Iglamf>(new CommandDefinition(
            $"SELECT vatpro, \"vat-status\" AS vat_status FROM {GetTableName<Iglamf>()} WHERE \"acct-no\" = ?", new { glAccountNumber }, cancellationToken: cancellationToken));
        // The status is trimmed and compared ignoring case, so "y " counts as Y. An unknown
        // account, or any other status, returns 0.
        return row is not null && string.Equals(row.vat_status?.Trim(), "Y", StringComparison.OrdinalIgnoreCase) ? row.vatpro : 0m;
    }

    public async Task<int> CreateGLTransactionAsync(decimal accountNumber, int period, decimal amount, string description, decimal linkNo, DateTime transactionDate,
        string source, IDbConnection connection, IDbTransaction transaction, string currencyCode = "", decimal exchangeRate = 0, decimal currencyAmount = 0,
        CancellationToken cancellationToken = default)
    {
        // The record number is the highest rec-no for this account and period plus one, read on
        // the caller's transaction just before the line is inserted.
        var recordNumber = await GetNextRecordNumberAsync(accountNumber, period, connection, transaction, cancellationToken);
        await connection.ExecuteAsync(new CommandDefinition(
            $"INSERT INTO {GetTableName<Igltdf>()} (\"acct-no\", per, source, \"rec-no\", amount, description, reference, datex, \"eff-date\", \"link-no\", curr_code, xchg_rate, curr_amount) " +
            "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
            new
            {
                accountNumber, period, source, recordNumber, amount, description = FreeTextColumn.Fit(description, 60),
                reference = linkNo.ToString(CultureInfo.InvariantCulture), date = transactionDate.Date, eff = transactionDate.Date, linkNo,
                currencyCode, exchangeRate, currencyAmount
            }, transaction, cancellationToken: cancellationToken));
        return recordNumber;
    }

    public async Task UpdateGLBalanceAsync(decimal accountNumber, int financialYear, int monthInYear, decimal amountToAdd, IDbConnection connection,
        IDbTransaction transaction, CancellationToken cancellationToken = default)
    {
        // A null result, meaning no balance row for that account and year, later selects the
        // INSERT branch.
        var current = await connection.QueryFirstOrDefaultAsync<string?>(new CommandDefinition(
            $"SELECT amount FROM {GetTableName<Iglabf>()} WHERE \"acct-no\" = ? AND \"bal-year\" = ?", new { accountNumber, financialYear }, transaction, cancellationToken: cancellationToken));
        var months = IncomeRepository.Parse(current);
        while (months.Count < 13) months.Add(0m);
        // monthInYear is 1-based. For example, month 3 adds to the third amount, at index 2.
        months[monthInYear - 1] += amountToAdd;
        // Invariant formatting keeps '.' as the decimal point, so ';' stays the only separator.
        // For example, adding 150.00 to month 3 of an empty year gives "0;0;150.00;0;…" with 13
        // values.
        var text = string.Join(";", months.Select(m => m.ToString(CultureInfo.InvariantCulture)));
        // The INSERT column list has the same order as the UPDATE's placeholders, so the one
        // argument object on the next line serves both statements.
        var sql = current is null
            ? $"INSERT INTO {GetTableName<Iglabf>()} (amount, \"acct-no\", \"bal-year\") VALUES (?, ?, ?)"
            : $"UPDATE {GetTableName<Iglabf>()} SET amount = ? WHERE \"acct-no\" = ? AND \"bal-year\" = ?";
        await connection.ExecuteAsync(new CommandDefinition(sql, new { text, accountNumber, financialYear }, transaction, cancellationToken: cancellationToken));
    }

    public async Task<int> CalculateFinancialPeriodAsync(DateTime transactionDate, CancellationToken cancellationToken = default)
    {
        var (year, month) = await YearAndMonthAsync(transactionDate, cancellationToken);
        // With a June year end, an August date falls in month 2 of the next calendar year's
        // financial year. For calendar year Y, that gives period (Y + 1) * 100 + 2.
        return year * 100 + month;
    }

    /// <summary>
    /// This method and its two siblings each read expcof again through YearAndMonthAsync, so every
    /// call opens a fresh connection.
    /// </summary>
    public async Task<int> CalculateFinancialYearAsync(DateTime transactionDate, CancellationToken cancellationToken = default)
        => (await YearAndMonthAsync(transactionDate, cancellationToken)).Year;

    public async Task<int> CalculateFinancialMonthAsync(DateTime transactionDate, CancellationToken cancellationToken = default)
        => (await YearAndMonthAsync(transactionDate, cancellationToken)).Month;

    public async Task<int> GetNextRecordNumberAsync(decimal accountNumber, int period, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default)
        => (await connection.ExecuteScalarAsync<int?>(new CommandDefinition(
            $"SELECT MAX(\"rec-no\") FROM {GetTableName<Igltdf>()} WHERE \"acct-no\" = ? AND per = ?", new { accountNumber, period }, transaction, cancellationToken: cancellationToken)) ?? 0) + 1;

    internal async Task<int> YearEndMonthAsync(CancellationToken cancellationToken)
    {
        using var connection = await _connections.GetConnectionAsync(GetDatabaseName<Expcof>());
        var month = (await connection.QueryAsync<int>(new CommandDefinition(
            $"SELECT \"year-end-mm\" FROM {GetTableName<Expcof>()} ORDER BY company", cancellationToken: cancellationToken))).FirstOrDefault();
        // Only the first company's value is used. No rows, 0 or anything outside 1 to 12 falls
        // back to 12, which makes the financial year match the calendar year.
        return month is >= 1 and <= 12 ? month : 12;
    }

    private async Task<(int Year, int Month)> YearAndMonthAsync(DateTime date, CancellationToken cancellationToken)
    {
        var yearEnd = await YearEndMonthAsync(cancellationToken);
        // With a June year end, July is month 1 of the year that ends next June.
        var month = (date.Month - yearEnd + 11) % 12 + 1;
        // Months after the year-end month belong to the financial year that ends next calendar
        // year. With the default of 12 this never happens, and month = (m - 12 + 11) % 12 + 1 = m,
        // so the calendar month and year pass through unchanged.
        var year = date.Month > yearEnd ? date.Year + 1 : date.Year;
        return (year, month);
    }
}

/// <summary>Posting-run state in promun saga_execution_log.</summary>
internal sealed class SagaRepository : ISagaRepository
{
    /// <summary>
    /// This one column list is used by the INSERT and both SELECTs, so the INSERT's argument object
    /// must follow the same order.
    /// </summary>
    private const string Columns = "saga_id, saga_type, correlation_id, saga_status, current_step, payload, retry_count, created_at, updated_at";
    private readonly IConnectionManager _connections;

    public SagaRepository(IConnectionManager connections) => _connections = connections;

    /// <summary>
    /// Opens a fresh connection with no transaction. Among the saga methods, only
    /// GetNextSagaIdAsync works on the caller's connection.
    /// </summary>
    private Task<IDbConnection> OpenAsync() => _connections.GetConnectionAsync(GetDatabaseName<SagaRow>());

    public async Task<SagaExecutionLog> CreateSagaAsync(SagaExecutionLog saga, CancellationToken cancellationToken = default)
    {
        using var connection = await OpenAsync();
        // The status is stored as the upper-case enum name, which the text filter in
        // GetRunningSagasAsync relies on.
        await connection.ExecuteAsync(new CommandDefinition(
            $"INSERT INTO {GetTableName<SagaRow>()} ({Columns}) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)",
            new
            {
                saga.SagaId, saga.SagaType, saga.CorrelationId, status = ToText(saga.Status), saga.CurrentStep, saga.Payload,
                saga.RetryCount, saga.CreatedAt, saga.UpdatedAt
            }, cancellationToken: cancellationToken));
        // Returns the same object it was given, without re-reading the row.
        return saga;
    }

    public Task<SagaExecutionLog?> GetSagaByIdAsync(decimal sagaId, CancellationToken cancellationToken = default)
        => GetOneAsync("saga_id = ?", new { sagaId }, cancellationToken);

    public Task<SagaExecutionLog?> GetSagaByCorrelationIdAsync(string correlationId, CancellationToken cancellationToken = default)
        => GetOneAsync("correlation_id = ?", new { correlationId }, cancellationToken);

    /// <summary>
    /// Every update stamps updated_at with UTC time.
    /// </summary>
    public Task UpdateSagaStepAsync(decimal sagaId, string currentStep, CancellationToken cancellationToken = default)
        => ExecuteAsync("current_step = ?, updated_at = ?", new { currentStep, now = DateTime.UtcNow, sagaId }, cancellationToken);

    /// <summary>
    /// For example, with currentStep null and errorMessage "timeout", current_step becomes "Error:
    /// timeout" after FreeTextColumn.Fit with 200. When both are null, COALESCE keeps the stored
    /// step.
    /// </summary>
    public Task UpdateSagaStatusAsync(decimal sagaId, SagaStatus status, string? currentStep = null, string? errorMessage = null, string? errorDetails = null,
        CancellationToken cancellationToken = default)
        // saga_execution_log has no error columns; the error goes into current_step's place only when no step is named.
        => ExecuteAsync("saga_status = ?, current_step = COALESCE(?, current_step), updated_at = ?",
            new { status = ToText(status), step = currentStep ?? (errorMessage is null ? null : FreeTextColumn.Fit("Error: " + errorMessage, 200)), now = DateTime.UtcNow, sagaId },
            cancellationToken);

    public Task UpdateSagaPayloadAsync(decimal sagaId, string payload, CancellationToken cancellationToken = default)
        => ExecuteAsync("payload = ?, updated_at = ?", new { payload, now = DateTime.UtcNow, sagaId }, cancellationToken);

    /// <summary>
    /// The increment is done inside the UPDATE, so the count is never read into memory first.
    /// </summary>
    public Task IncrementRetryCountAsync(decimal sagaId, CancellationToken cancellationToken = default)
        => ExecuteAsync("retry_count = retry_count + 1, updated_at = ?", new { now = DateTime.UtcNow, sagaId }, cancellationToken);

    public async Task<List<SagaExecutionLog>> GetRunningSagasAsync(CancellationToken cancellationToken = default)
    {
        using var connection = await OpenAsync();
        // Compares against the stored text "RUNNING".
        var rows = await connection.QueryAsync<SagaRow>(new CommandDefinition(
            $"SELECT {Columns} FROM {GetTableName<SagaRow>()} WHERE saga_status = ?", new { status = ToText(SagaStatus.Running) }, cancellationToken: cancellationToken));
        return rows.Select(ToLog).ToList();
    }

    /// <summary>
    /// Highest saga_id plus one, read on the caller's transaction. An empty table gives 1.
    /// </summary>
    public async Task<decimal> GetNextSagaIdAsync(IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default)
        => (await connection.ExecuteScalarAsync<decimal?>(new CommandDefinition(
            $"SELECT MAX(saga_id) FROM {GetTableName<SagaRow>()}", null, transaction, cancellationToken: cancellationToken)) ?? 0m) + 1m;

    /// <summary>
    /// The where fragment must use exactly the placeholders that args fills. When several rows
    /// match, such as a shared correlation id, only the first row the database returns is mapped.
    /// </summary>
    private async Task<SagaExecutionLog?> GetOneAsync(string where, object args, CancellationToken cancellationToken)
    {
        using var connection = await OpenAsync();
        var row = await connection.QueryFirstOrDefaultAsync<SagaRow>(new CommandDefinition(
            $"SELECT {Columns} FROM {GetTableName<SagaRow>()} WHERE {where}", args, cancellationToken: cancellationToken));
        return row is null ? null : ToLog(row);
    }

    /// <summary>
    /// The WHERE placeholder comes last, so every caller puts sagaId as the last member of its
    /// argument object, after the values for the SET fragment.
    /// </summary>
    private async Task ExecuteAsync(string set, object args, CancellationToken cancellationToken)
    {
        using var connection = await OpenAsync();
        await connection.ExecuteAsync(new CommandDefinition($"UPDATE {GetTableName<SagaRow>()} SET {set} WHERE saga_id = ?", args, cancellationToken: cancellationToken));
    }

    /// <summary>
    /// For example, SagaStatus.Running is stored as "RUNNING".
    /// </summary>
    private static string ToText(SagaStatus status) => status.ToString().ToUpperInvariant();

    private static SagaExecutionLog ToLog(SagaRow row) => new()
    {
        SagaId = row.saga_id,
        SagaType = row.saga_type,
        CorrelationId = row.correlation_id,
        Status = Enum.TryParse<SagaStatus>(row.saga_status, true, out var s) ? s : SagaStatus.Running,
        CurrentStep = row.current_step,
        Payload = row.payload,
        RetryCount = row.retry_count,
        CreatedAt = row.created_at,
        UpdatedAt = row.updated_at
    };
}
