/*
 * Stores and reads till receipts. A receipt is a set of munrct rows that share a machine, a
 * receipt number and a date; any cheque is kept in muncqf and any prepaid tokens in muntok under
 * the same key. Reads select munrct lines, group them by that key and rebuild a Receipt, fetching
 * the cheque and tokens for each group. Creating a receipt runs in one transaction on the rec
 * connection. It takes the next number from the machine's munmmf counter, inserts the lines, then
 * writes the cheque, the tokens, the daily control total and an outbox message, so all of these
 * commit or none do. Job lines also write credit rows through a second connection to the database
 * that holds munimf.
 */
using System.Data;
using System.Globalization;
using System.Text.Json;
using Dapper;
using Telvonex.Dalrofen.Contracts.Exceptions;
using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;
using Telvonex.Dalrofen.Modules.Receipting.Infrastructure.Outbox;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Entities.Rec;
using Telvonex.Dalrofen.Shared.Outbox;
using static Telvonex.Dalrofen.Shared.Metadata.TableMetadataExtensions;

namespace Telvonex.Dalrofen.Modules.Receipting.Persistence;

/// <summary>
/// Receipts in the rec database: one munrct row per line (rec-status U until posted), the
/// machine's receipt counter in munmmf, the daily control in munrctctr, cheques in muncqf, tokens
/// in muntok, and the outbox message that queues the receipt for posting.
/// </summary>
internal sealed class ReceiptingRepository : IReceiptingRepository
{
    /// <summary>
    /// These are the values of "rec-status" in munrct, muncqf, muntok and munrctctr. New rows are
    /// always written as U, and MarkReceiptPostedAsync is the only method here that writes P.
    /// </summary>
    private const string Unposted = "U";
    private const string Posted = "P";

    /// <summary>
    /// Hyphenated column names are aliased to underscore names so Dapper can map each row onto
    /// Munrct's properties. The trailing space lets callers append a WHERE clause directly.
    /// </summary>
    private static readonly string SelectLines =
        "SELECT mcno, opcode, acc, paytype, code, amount, \"rec-date\" AS rec_date, recno, \"seq-no\" AS seq_no, " +
        "\"rec-time\" AS rec_time, \"vat-amt\" AS vat_amt, \"rec-name\" AS rec_name, \"rec-status\" AS rec_status, " +
        "\"meter-no\" AS meter_no, \"token-no\" AS token_no, \"link-no\" AS link_no, \"job-no\" AS job_no, " +
        "\"gl-alloc\" AS gl_alloc, curr_amount, curr_code, xchg_rate, rrn, \"pp-ref\" AS pp_ref, receipt_id, receipt_line_id " +
        $"FROM {GetTableName<Munrct>()} ";

    private readonly IConnectionManager _connections;
    private readonly IOutboxRepository _outbox;

    public ReceiptingRepository(IConnectionManager connections, IOutboxRepository outbox)
    {
        _connections = connections;
        _outbox = outbox;
    }

    /// <summary>
    /// Every connection opened here is to the database that holds munrct. The cheque, token,
    /// machine, operator, income-code and daily-control tables are all queried on that same
    /// connection.
    /// </summary>
    private Task<IDbConnection> OpenAsync() => _connections.GetConnectionAsync(GetDatabaseName<Munrct>());

    #region Queries

    public async Task<Receipt?> GetByCompositeKeyAsync(int machineNumber, int receiptNumber, DateTime receiptDate, decimal account)
    {
        // Machine 0 or account 0 means "any".
        var sql = SelectLines + "WHERE recno = ? AND \"rec-date\" = ?";
        // The ? markers are positional, so parameters must be added in the same order as their
        // conditions appear in the SQL. That is why the optional machine and account filters are
        // appended after recno and date in both places.
        var args = new DynamicParameters();
        args.Add("recno", receiptNumber);
        args.Add("date", receiptDate.Date, DbType.Date);
        if (machineNumber != 0) { sql += " AND mcno = ?"; args.Add("mcno", machineNumber); }
        if (account != 0m) { sql += " AND acc = ?"; args.Add("acc", account); }
        using var connection = await OpenAsync();
        // Ordering by machine first makes rows[0] the lowest machine number, which settles the tie
        // below. Within a machine, seq-no keeps the lines in order.
        var rows = (await connection.QueryAsync<Munrct>(sql + " ORDER BY mcno, \"seq-no\"", args)).ToList();
        if (rows.Count == 0) return null;
        // Two machines may share a receipt number on a day: without a machine, the first is taken.
        var first = rows[0];
        // For example, if machines 3 and 7 both issued receipt 120 on one day and machine 0 is
        // given, machine 3's receipt is returned, built only from the rows left after this filter.
        rows = rows.Where(r => r.mcno == first.mcno).ToList();
        return await ToReceiptAsync(connection, rows);
    }

    /// <summary>
    /// The RRN, receipt id and provider reference lookups all pass FindByAsync a fixed column name,
    /// so the interpolated column is never caller text.
    /// </summary>
    public Task<Receipt?> GetByRrnAsync(string rrn) => FindByAsync("rrn", rrn, null, null);

    public Task<Receipt?> GetByReceiptIdAsync(string receiptId) => FindByAsync("receipt_id", receiptId, null, null);

    public Task<Receipt?> GetByPaymentProviderReferenceAsync(string paymentProviderReference)
        => FindByAsync("\"pp-ref\"", paymentProviderReference, null, null);

    public async Task<List<Receipt>> GetByMachineAndDateAsync(int machineNumber, DateTime receiptDate)
    {
        using var connection = await OpenAsync();
        // Rows come back ordered by receipt number and then sequence. GroupAsync keeps that order,
        // so the list is in receipt-number order.
        var rows = await connection.QueryAsync<Munrct>(SelectLines + "WHERE mcno = ? AND \"rec-date\" = ? ORDER BY recno, \"seq-no\"",
            new { machineNumber, date = receiptDate.Date });
        return await GroupAsync(connection, rows);
    }

    public async Task<List<Receipt>> GetByAccountAndDateRangeAsync(decimal account, DateTime fromDate, DateTime toDate)
    {
        using var connection = await OpenAsync();
        // Only the distinct receipt keys are read here. Each receipt is then reloaded whole
        // through GetByCompositeKeyAsync with account 0, so lines on the same receipt for other
        // accounts are included. Each reload opens its own connection and runs its own cheque and
        // token queries while this connection stays open.
        var keys = await connection.QueryAsync<Munrct>(
            $"SELECT DISTINCT mcno, recno, \"rec-date\" AS rec_date FROM {GetTableName<Munrct>()} WHERE acc = ? AND \"rec-date\" >= ? AND \"rec-date\" <= ?",
            new { account, from = fromDate.Date, to = toDate.Date });
        var result = new List<Receipt>();
        foreach (var key in keys)
        {
            var receipt = await GetByCompositeKeyAsync(key.mcno, key.recno, key.rec_date, 0m);
            if (receipt is not null) result.Add(receipt);
        }
        return result;
    }

    /// <summary>
    /// Without a connection, this reads on a fresh connection outside any transaction.
    /// </summary>
    public Task<Receipt?> FindByRrnAsync(string rrn, CancellationToken cancellationToken = default) => GetByRrnAsync(rrn);

    /// <summary>
    /// This runs inside the caller's transaction, so it finds a receipt that was inserted on that
    /// transaction but not yet committed. When several receipts match, FirstOrDefault takes the one
    /// with the lowest machine and receipt number.
    /// </summary>
    public async Task<Receipt?> FindByRrnAsync(string rrn, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default)
    {
        var rows = await connection.QueryAsync<Munrct>(new CommandDefinition(SelectLines + "WHERE rrn = ? ORDER BY mcno, recno, \"seq-no\"",
            new { rrn }, transaction, cancellationToken: cancellationToken));
        return (await GroupAsync(connection, rows, transaction)).FirstOrDefault();
    }

    public Task<Receipt?> FindByReceiptIdAsync(string receiptId, CancellationToken cancellationToken = default) => GetByReceiptIdAsync(receiptId);

    private async Task<Receipt?> FindByAsync(string column, string value, IDbConnection? connection, IDbTransaction? transaction)
    {
        // A null or blank value returns null before any query runs, so the empty strings that
        // CreateReceiptAsync stores for missing references are never searched for.
        if (string.IsNullOrWhiteSpace(value)) return null;
        // A connection is opened only when the caller passed none, and only that owned connection
        // is disposed at the end. A caller's connection is left open.
        using var owned = connection is null ? await OpenAsync() : null;
        var db = connection ?? owned!;
        var rows = await db.QueryAsync<Munrct>(new CommandDefinition(SelectLines + $"WHERE {column} = ? ORDER BY mcno, recno, \"seq-no\"",
            new { value }, transaction));
        return (await GroupAsync(db, rows, transaction)).FirstOrDefault();
    }

    private async Task<List<Receipt>> GroupAsync(IDbConnection connection, IEnumerable<Munrct> rows, IDbTransaction? transaction = null)
    {
        var result = new List<Receipt>();
        // GroupBy keeps keys in the order they first appear, so receipts come out in the SQL's
        // ORDER BY order. Grouping on the date part alone keeps rows that differ only in time
        // together.
        foreach (var group in rows.GroupBy(r => (r.mcno, r.recno, r.rec_date.Date)))
            result.Add(await ToReceiptAsync(connection, group.ToList(), transaction));
        return result;
    }

    private static async Task<Receipt> ToReceiptAsync(IDbConnection connection, List<Munrct> rows, IDbTransaction? transaction = null)
    {
        // The rows list must be non-empty. The first row supplies every header field, which
        // CreateReceiptAsync writes identically on every line.
        var first = rows[0];
        var key = new { first.mcno, first.recno, date = first.rec_date.Date };
        // Only the first muncqf row for the receipt key is used. A receipt with no cheque row gets
        // null ChequeDetails.
        var cheque = (await connection.QueryAsync<Muncqf>(new CommandDefinition(
            $"SELECT \"chq-no\" AS chq_no, drawer, amt, bank, \"bank-code\" AS bank_code, \"rec-date\" AS rec_date FROM {GetTableName<Muncqf>()} WHERE mcno = ? AND recno = ? AND \"rec-date\" = ?",
            key, transaction))).FirstOrDefault();
        // All tokens for the receipt are read in one query and matched to their lines below.
        var tokens = (await connection.QueryAsync<Muntok>(new CommandDefinition(
            $"SELECT \"meter-no\" AS meter_no, tarif, units, \"elec-amt\" AS elec_amt, \"free-units\" AS free_units, \"free-amt\" AS free_amt, \"sub-units\" AS sub_units, " +
            $"\"response-msg\" AS response_msg, \"token-no\" AS token_no, \"free-reason\" AS free_reason, line, reference, \"eff-datetime\" AS eff_datetime " +
            $"FROM {GetTableName<Muntok>()} WHERE mcno = ? AND recno = ? AND \"rec-date\" = ?", key, transaction))).ToList();

        // Income type is chosen in priority order. A GL allocation makes a Vote line; otherwise a
        // positive job number makes a Job line; otherwise a meter number makes a Prepaid line;
        // otherwise the line is Consumer. A row with both gl-alloc and a meter therefore reads
        // back as Vote. An account of 0 becomes null. A token belongs to a line when its line
        // value equals the line's seq-no, or, if the line has a token number, when the token
        // numbers match; the first match is taken.
        var lines = rows.Select(r => new ReceiptLine
        {
            ReceiptLineId = NullIfBlank(r.receipt_line_id),
            SequenceNumber = r.seq_no,
            IncomeCode = r.code?.Trim(),
            IncomeType = !string.IsNullOrWhiteSpace(r.gl_alloc) ? IncomeType.Vote
                : r.job_no > 0 ? IncomeType.Job
                : !string.IsNullOrWhiteSpace(r.meter_no) ? IncomeType.Prepaid
                : IncomeType.Consumer,
            AccountNumber = r.acc != 0m ? r.acc.ToString(CultureInfo.InvariantCulture) : null,
            MeterNumber = NullIfBlank(r.meter_no),
            JobNumber = r.job_no > 0 ? r.job_no : null,
            GLAllocation = NullIfBlank(r.gl_alloc),
            Description = NullIfBlank(r.rec_name),
            Amount = r.amount,
            VATAmount = r.vat_amt,
            CurrencyCode = r.curr_code?.Trim() ?? string.Empty,
            ExchangeRate = r.xchg_rate,
            CurrencyAmount = r.curr_amount,
            PrepaidToken = tokens.Where(t => t.line == r.seq_no || (!string.IsNullOrWhiteSpace(r.token_no) && t.token_no == r.token_no))
                .Select(t => new PrepaidToken
                {
                    TokenNumber = t.token_no, MeterNumber = t.meter_no, Units = t.units, ServiceValue = t.elec_amt,
                    FreeUnits = t.free_units, FreeAmount = t.free_amt, SubsidizedUnits = t.sub_units, TariffNumber = t.tarif,
                    FreeReason = NullIfBlank(t.free_reason), ResponseMessage = NullIfBlank(t.response_msg),
                    VendorReference = NullIfBlank(t.reference), GeneratedDateTime = t.eff_datetime
                }).FirstOrDefault()
        }).ToList();

        // TotalAmount, GrandTotal and AmountTendered are all this sum of line amounts, and none is
        // read from its own column. For example, lines of 100.00 and 25.50 give 125.50 for each.
        var total = lines.Sum(l => l.Amount);
        // Status is Posted only when the first line's rec-status trims to P, in either case.
        // Anything else, including null, reads as Unposted.
        return new Receipt
        {
            ReceiptId = NullIfBlank(first.receipt_id),
            MachineNumber = first.mcno,
            ReceiptNumber = first.recno,
            ReceiptDate = first.rec_date.Date,
            OperatorCode = first.opcode?.Trim() ?? string.Empty,
            PaymentType = FromPayType(first.paytype),
            Status = string.Equals(first.rec_status?.Trim(), Posted, StringComparison.OrdinalIgnoreCase) ? ReceiptStatus.Posted : ReceiptStatus.Unposted,
            TotalAmount = total,
            TotalVATAmount = lines.Sum(l => l.VATAmount),
            GrandTotal = total,
            CurrencyCode = first.curr_code?.Trim() ?? string.Empty,
            ExchangeRate = first.xchg_rate,
            AmountTendered = total,
            Rrn = NullIfBlank(first.rrn),
            PaymentProviderReference = NullIfBlank(first.pp_ref),
            ChequeDetails = cheque is null ? null : new ChequeDetails
            {
                ChequeNumber = cheque.chq_no.ToString(CultureInfo.InvariantCulture),
                BankName = cheque.bank?.Trim() ?? string.Empty,
                BranchCode = cheque.bank_code?.Trim() ?? string.Empty,
                DrawerName = cheque.drawer?.Trim() ?? string.Empty,
                ChequeDate = cheque.rec_date,
                Amount = cheque.amt
            },
            Lines = lines
        };
    }

    #endregion

    #region Create

    public async Task<ReceiptResult> CreateReceiptAsync(Receipt receipt, CancellationToken cancellationToken = default)
    {
        // This opens the rec connection and its transaction, and the inner overload does all rec
        // writes on them.
        using var connection = await OpenAsync();
        using var transaction = connection.BeginTransaction();
        // Job balances live in munimf, in the inc database: their own transaction there, committed just before the receipt's.
        using var jobs = receipt.Lines.Any(l => l.IncomeType == IncomeType.Job)
            ? await _connections.GetConnectionAsync(GetDatabaseName<Telvonex.Dalrofen.Shared.Entities.Inc.Munimf>()) : null;
        // jobTransaction is null exactly when no line is a Job line.
        using var jobTransaction = jobs?.BeginTransaction();
        try
        {
            var result = await CreateReceiptAsync(receipt, connection, transaction, cancellationToken);
            if (jobs is not null)
            {
                // Job rows are written after the receipt rows so that they carry the number and
                // date just assigned. The outer receipt still holds its input ReceiptNumber, which
                // is why a with copy is passed.
                await UpdateJobBalancesAsync(receipt with { ReceiptNumber = result.ReceiptNo, ReceiptDate = result.ReceiptDate }, jobs, jobTransaction!, cancellationToken);
                jobTransaction!.Commit();
            }
            // The rec transaction commits last, so the receipt rows, cheque, tokens, control total
            // and outbox message become visible together.
            transaction.Commit();
            return result;
        }
        catch
        {
            // Any failure, including a receipt number taken concurrently, rolls back every rec
            // write made so far and rethrows. A failure before the job commit leaves the job
            // transaction uncommitted as well.
            transaction.Rollback();
            throw;
        }
    }

    /// <summary>
    /// This overload can run inside a caller's transaction. It neither commits nor rolls back,
    /// leaving both to the caller.
    /// </summary>
    public async Task<ReceiptResult> CreateReceiptAsync(Receipt receipt, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default)
    {
        // A default date means today, and any time part is dropped. For example, 14:30 on a given
        // day becomes midnight of that day.
        var date = receipt.ReceiptDate == default ? DateTime.Today : receipt.ReceiptDate.Date;
        // The number is taken inside the transaction, so a rollback leaves the munmmf counter as
        // it was.
        var receiptNumber = await GenerateNextReceiptNumberAsync(receipt.MachineNumber, connection, transaction, cancellationToken);
        // A supplied ReceiptId is kept; a blank one is replaced with a new GUID.
        var receiptId = string.IsNullOrWhiteSpace(receipt.ReceiptId) ? Guid.NewGuid().ToString() : receipt.ReceiptId;
        // The cheque, token, daily-control and outbox steps below all see this copy, with its
        // assigned number, date and id.
        receipt = receipt with { ReceiptNumber = receiptNumber, ReceiptDate = date, ReceiptId = receiptId };
        // One timestamp is used for every line, so all lines of a receipt carry the same rec-time
        // and eff-datetime.
        var now = DateTime.Now;

        var insert = $"INSERT INTO {GetTableName<Munrct>()} (mcno, opcode, acc, paytype, code, amount, \"rec-date\", recno, \"seq-no\", " +
                     "\"rec-time\", \"vat-amt\", \"rec-name\", \"rec-status\", \"meter-no\", \"token-no\", \"link-no\", \"job-no\", \"gl-alloc\", " +
                     "\"eff-date\", \"eff-datetime\", curr_amount, curr_code, xchg_rate, rrn, \"pp-ref\", receipt_id, receipt_line_id) " +
                     "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
        foreach (var line in receipt.Lines)
        {
            // Parameters bind by position, so the anonymous object's property order must match the
            // column list exactly; reordering would shift values into the wrong columns. An
            // account number that does not parse as a decimal is stored as 0. link-no starts at 0
            // until MarkReceiptPostedAsync sets it.
            await connection.ExecuteAsync(new CommandDefinition(insert, new
            {
                mcno = receipt.MachineNumber,
                opcode = receipt.OperatorCode,
                acc = decimal.TryParse(line.AccountNumber, NumberStyles.Number, CultureInfo.InvariantCulture, out var acc) ? acc : 0m,
                paytype = ToPayType(receipt.PaymentType),
                code = line.IncomeCode ?? string.Empty,
                amount = line.Amount,
                recDate = date,
                recno = receiptNumber,
                seq = line.SequenceNumber,
                time = now.ToString("HH:mm:ss", CultureInfo.InvariantCulture),
                vat = line.VATAmount,
                name = FreeTextColumn.Fit(line.Description ?? string.Empty, 60),
                status = Unposted,
                meter = line.MeterNumber ?? string.Empty,
                token = line.PrepaidToken?.TokenNumber ?? string.Empty,
                link = 0m,
                job = line.JobNumber ?? 0,
                gl = line.GLAllocation ?? string.Empty,
                effDate = date,
                effDateTime = now,
                currAmount = line.CurrencyAmount,
                currCode = line.CurrencyCode ?? string.Empty,
                rate = line.ExchangeRate,
                rrn = receipt.Rrn ?? string.Empty,
                ppRef = receipt.PaymentProviderReference ?? string.Empty,
                receiptId,
                lineId = line.ReceiptLineId ?? string.Empty
            }, transaction, cancellationToken: cancellationToken));
        }

        // A cheque row is written only for a cheque payment that has details. A Cheque receipt
        // without details still adds to the cheques control total.
        if (receipt.PaymentType == PaymentType.Cheque && receipt.ChequeDetails is not null)
            await CreateChequeRecordAsync(receipt, receiptNumber, connection, transaction, cancellationToken);
        await CreatePrepaidTokensAsync(receipt, connection, transaction, cancellationToken);
        await AddToDailyControlAsync(receipt, connection, transaction, cancellationToken);
        // The outbox message is saved on the same transaction, so posting is queued only if the
        // receipt commits.
        await QueueForPostingAsync(receipt, connection, transaction, cancellationToken);

        return ReceiptResult.Success(receiptId, receipt.MachineNumber, receiptNumber, date);
    }

    /// <summary>
    /// Sync goes through the full create path, so the receipt still takes a fresh number from the
    /// machine counter, and any ReceiptNumber on the input is replaced.
    /// </summary>
    public Task<ReceiptResult> SyncReceiptAsync(Receipt receipt, CancellationToken cancellationToken = default)
        => PersistReceiptAsync(receipt, cancellationToken);

    /// <summary>Saves a receipt whose ids were set by the caller; numbering and queueing as for create.</summary>
    public Task<ReceiptResult> PersistReceiptAsync(Receipt receipt, CancellationToken cancellationToken = default)
        => CreateReceiptAsync(receipt, cancellationToken);

    /// <summary>
    /// Only missing ids are filled, with new GUIDs, and no database is touched. Ids that are
    /// already set are kept as they are.
    /// </summary>
    public Task<Receipt> GenerateReceiptIdentifiersAsync(Receipt receipt, CancellationToken cancellationToken = default)
        => Task.FromResult(receipt with
        {
            ReceiptId = receipt.ReceiptId ?? Guid.NewGuid().ToString(),
            Lines = receipt.Lines.Select(l => l with { ReceiptLineId = l.ReceiptLineId ?? Guid.NewGuid().ToString() }).ToList()
        });

    /// <summary>
    /// This marks every line of the receipt in one statement and returns how many munrct rows
    /// changed, so 0 means no such receipt exists. It runs on its own connection outside any
    /// transaction.
    /// </summary>
    public async Task<int> MarkReceiptPostedAsync(int machineNumber, DateTime receiptDate, int receiptNumber, decimal linkNo, CancellationToken cancellationToken = default)
    {
        using var connection = await OpenAsync();
        return await connection.ExecuteAsync(new CommandDefinition(
            $"UPDATE {GetTableName<Munrct>()} SET \"rec-status\" = ?, \"link-no\" = ? WHERE mcno = ? AND \"rec-date\" = ? AND recno = ?",
            new { status = Posted, linkNo, machineNumber, date = receiptDate.Date, receiptNumber }, cancellationToken: cancellationToken));
    }

    /// <summary>
    /// Returns true when at least one line of the receipt has rec-status P.
    /// </summary>
    public async Task<bool> IsReceiptPostedAsync(int machineNumber, DateTime receiptDate, int receiptNumber, CancellationToken cancellationToken = default)
    {
        using var connection = await OpenAsync();
        return await connection.ExecuteScalarAsync<int>(new CommandDefinition(
            $"SELECT COUNT(*) FROM {GetTableName<Munrct>()} WHERE mcno = ? AND \"rec-date\" = ? AND recno = ? AND \"rec-status\" = ?",
            new { machineNumber, date = receiptDate.Date, receiptNumber, status = Posted }, cancellationToken: cancellationToken)) > 0;
    }

    #endregion

    #region Validation

    /// <summary>
    /// Each validation opens its own connection and reports whether at least one matching row
    /// exists.
    /// </summary>
    public Task<bool> ValidateOperatorAsync(string operatorCode, CancellationToken cancellationToken = default)
        => ExistsAsync($"SELECT COUNT(*) FROM {GetTableName<Munocf>()} WHERE \"op-code\" = ?", new { operatorCode }, cancellationToken);

    public Task<bool> ValidateMachineAsync(int machineNo, CancellationToken cancellationToken = default)
        => ExistsAsync($"SELECT COUNT(*) FROM {GetTableName<Munmmf>()} WHERE mcno = ?", new { machineNo }, cancellationToken);

    public Task<bool> ValidateIncomeCodeAsync(string incomeCode, CancellationToken cancellationToken = default)
        => ExistsAsync($"SELECT COUNT(*) FROM {GetTableName<Municf>()} WHERE code = ?", new { incomeCode }, cancellationToken);

    public Task<bool> ValidateDailyControlAsync(int machineNo, DateTime receiptDate, CancellationToken cancellationToken = default)
        => ExistsAsync($"SELECT COUNT(*) FROM {GetTableName<Munrctctr>()} WHERE mcno = ? AND \"rec-date\" = ?", new { machineNo, date = receiptDate.Date }, cancellationToken);

    /// <summary>
    /// The control row is created outside any transaction, so it remains even if a later receipt
    /// fails.
    /// </summary>
    public async Task CreateDailyControlIfNeededAsync(int machineNo, DateTime receiptDate, CancellationToken cancellationToken = default)
    {
        using var connection = await OpenAsync();
        await EnsureDailyControlAsync(connection, null, machineNo, receiptDate.Date, cancellationToken);
    }

    private async Task<bool> ExistsAsync(string sql, object args, CancellationToken cancellationToken)
    {
        using var connection = await OpenAsync();
        return await connection.ExecuteScalarAsync<int>(new CommandDefinition(sql, args, cancellationToken: cancellationToken)) > 0;
    }

    #endregion

    #region Numbering, cheques, tokens, jobs

    /// <summary>
    /// This must run inside the transaction that inserts the receipt, so a rollback also returns
    /// the number to the counter.
    /// </summary>
    public async Task<int> GenerateNextReceiptNumberAsync(int machineNo, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default)
    {
        var last = await connection.QueryFirstOrDefaultAsync<int?>(new CommandDefinition(
            $"SELECT \"last-rec-no\" FROM {GetTableName<Munmmf>()} WHERE mcno = ?", new { machineNo }, transaction, cancellationToken: cancellationToken));
        // A null read means the machine has no munmmf row.
        if (last is null)
            throw new MachineNotFoundException(machineNo, $"Machine {machineNo} is not set up in munmmf");
        var next = last.Value + 1;
        // Guarded on the number read, so two tills racing on one machine cannot both take it.
        var updated = await connection.ExecuteAsync(new CommandDefinition(
            $"UPDATE {GetTableName<Munmmf>()} SET \"last-rec-no\" = ? WHERE mcno = ? AND \"last-rec-no\" = ?",
            new { next, machineNo, last }, transaction, cancellationToken: cancellationToken));
        // For example, if 41 is read, next is 42 and the update requires last-rec-no = 41. If
        // another till has already moved the counter to 42, no row changes and
        // ReceiptNumberException is thrown instead of issuing 42 twice.
        if (updated != 1)
            throw new ReceiptNumberException(machineNo, $"Receipt number {next} of machine {machineNo} was taken concurrently");
        return next;
    }

    public async Task CreateChequeRecordAsync(Receipt receipt, int receiptNumber, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default)
    {
        // Callers must make sure ChequeDetails is set; CreateReceiptAsync checks this before
        // calling.
        var cheque = receipt.ChequeDetails!;
        // A cheque number that is not an integer is stored as 0, and a zero cheque amount falls
        // back to the receipt total. The currency amount is the sum of the lines' currency
        // amounts. Properties bind in declaration order, which matches the column list.
        await connection.ExecuteAsync(new CommandDefinition(
            $"INSERT INTO {GetTableName<Muncqf>()} (\"chq-no\", drawer, mcno, recno, amt, bank, \"bank-code\", \"rec-status\", \"rec-date\", opcode, \"cur-code\", rate, \"cur-amount\") " +
            "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
            new
            {
                chq = int.TryParse(cheque.ChequeNumber, NumberStyles.Integer, CultureInfo.InvariantCulture, out var no) ? no : 0,
                drawer = cheque.DrawerName,
                receipt.MachineNumber,
                receiptNumber,
                amt = cheque.Amount != 0m ? cheque.Amount : receipt.TotalAmount,
                bank = cheque.BankName,
                branch = cheque.BranchCode,
                status = Unposted,
                date = receipt.ReceiptDate.Date,
                receipt.OperatorCode,
                cur = receipt.CurrencyCode,
                rate = receipt.ExchangeRate,
                curAmount = receipt.Lines.Sum(l => l.CurrencyAmount)
            }, transaction, cancellationToken: cancellationToken));
    }

    public async Task CreatePrepaidTokensAsync(Receipt receipt, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default)
    {
        // Each line with a token gets one muntok row. Both seq and line store the line's sequence
        // number, which is what ToReceiptAsync matches tokens back on.
        foreach (var line in receipt.Lines.Where(l => l.PrepaidToken is not null))
        {
            var token = line.PrepaidToken!;
            // receipt.ReceiptNumber here is the newly assigned number, because CreateReceiptAsync
            // passes in its updated copy. The row's VAT comes from the line, and tk-time is the
            // token's generation time rather than the receipt time.
            await connection.ExecuteAsync(new CommandDefinition(
                $"INSERT INTO {GetTableName<Muntok>()} (mcno, \"rec-date\", \"tk-time\", \"meter-no\", tarif, units, \"elec-amt\", \"vat-amt\", \"free-units\", \"free-amt\", " +
                "\"sub-units\", seq, \"login-code\", \"response-msg\", recno, \"token-no\", \"free-reason\", line, \"rec-status\", reference, \"eff-date\", \"eff-datetime\") " +
                "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                new
                {
                    receipt.MachineNumber, date = receipt.ReceiptDate.Date, time = token.GeneratedDateTime.ToString("HH:mm:ss", CultureInfo.InvariantCulture),
                    meter = token.MeterNumber, token.TariffNumber, token.Units, token.ServiceValue, line.VATAmount, token.FreeUnits, token.FreeAmount,
                    token.SubsidizedUnits, seq = line.SequenceNumber, receipt.OperatorCode, msg = token.ResponseMessage ?? string.Empty,
                    receipt.ReceiptNumber, token.TokenNumber, reason = token.FreeReason ?? string.Empty, lineNo = line.SequenceNumber,
                    status = Unposted, reference = token.VendorReference ?? string.Empty, effDate = receipt.ReceiptDate.Date, generated = token.GeneratedDateTime
                }, transaction, cancellationToken: cancellationToken));
        }
    }

    /// <summary>Job receipts are credited to the job's invoice file (munimf, i-or-c C).</summary>
    public async Task UpdateJobBalancesAsync(Receipt receipt, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default)
    {
        // Only Job lines that carry a job number are credited, with one munimf row per line, so
        // several lines on one job write several rows. The description falls back to "Receipt"
        // plus the number. rep-no joins machine and receipt: machine 4, receipt 1021 gives 4/1021.
        foreach (var line in receipt.Lines.Where(l => l.IncomeType == IncomeType.Job && l.JobNumber.HasValue))
        {
            await connection.ExecuteAsync(new CommandDefinition(
                $"INSERT INTO {GetTableName<Telvonex.Dalrofen.Shared.Entities.Inc.Munimf>()} (\"ref\", \"tr-date\", \"i-or-c\", descrip, \"tot-amt\", \"rep-no\") VALUES (?, ?, ?, ?, ?, ?)",
                new
                {
                    job = line.JobNumber!.Value, date = receipt.ReceiptDate.Date, ic = "C",
                    descrip = FreeTextColumn.Fit(line.Description ?? $"Receipt {receipt.ReceiptNumber}", 820),
                    amount = line.Amount, rep = $"{receipt.MachineNumber}/{receipt.ReceiptNumber}"
                }, transaction, cancellationToken: cancellationToken));
        }
    }

    private static async Task AddToDailyControlAsync(Receipt receipt, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken)
    {
        // The control row is created first if the day has none, so the UPDATE below always has a
        // row to add to.
        await EnsureDailyControlAsync(connection, transaction, receipt.MachineNumber, receipt.ReceiptDate.Date, cancellationToken);
        // The column name comes only from these fixed strings. Any payment other than cash or
        // cheque is added to dir-deps.
        var column = receipt.PaymentType switch
        {
            PaymentType.Cash => "cash",
            PaymentType.Cheque => "cheques",
            _ => "\"dir-deps\""
        };
        // This adds the receipt's TotalAmount as passed in, not a sum recomputed from its lines.
        // For example, a 125.50 cash receipt raises cash by 125.50.
        await connection.ExecuteAsync(new CommandDefinition(
            $"UPDATE {GetTableName<Munrctctr>()} SET {column} = {column} + ? WHERE mcno = ? AND \"rec-date\" = ?",
            new { receipt.TotalAmount, receipt.MachineNumber, date = receipt.ReceiptDate.Date }, transaction, cancellationToken: cancellationToken));
    }

    private static async Task EnsureDailyControlAsync(IDbConnection connection, IDbTransaction? transaction, int machineNo, DateTime date, CancellationToken cancellationToken)
    {
        // This checks and then inserts. It is called with a null transaction from
        // CreateDailyControlIfNeededAsync, or within the receipt's transaction from
        // AddToDailyControlAsync.
        var exists = await connection.ExecuteScalarAsync<int>(new CommandDefinition(
            $"SELECT COUNT(*) FROM {GetTableName<Munrctctr>()} WHERE mcno = ? AND \"rec-date\" = ?", new { machineNo, date }, transaction, cancellationToken: cancellationToken));
        if (exists > 0) return;
        // A new control row starts with valid set to 1, all three totals at zero and rec-status U.
        await connection.ExecuteAsync(new CommandDefinition(
            $"INSERT INTO {GetTableName<Munrctctr>()} (mcno, \"rec-date\", valid, \"rec-status\", cash, cheques, \"dir-deps\", \"eff-date\", \"eff-datetime\") VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)",
            new { machineNo, date, valid = 1, status = Unposted, cash = 0m, cheques = 0m, deps = 0m, eff = date, effTime = DateTime.Now },
            transaction, cancellationToken: cancellationToken));
    }

    /// <summary>The outbox message that has the processor post this receipt, in the same transaction.</summary>
    private Task QueueForPostingAsync(Receipt receipt, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken)
        => _outbox.SaveOutboxMessageAsync(new OutboxMessage
        {
            EventId = Guid.NewGuid().ToString(),
            CorrelationId = receipt.ReceiptId,
            EventType = OutboxProcessor.ReceiptCreatedEvent,
            Payload = JsonSerializer.Serialize(new ReceiptCreatedPayload(receipt.MachineNumber, receipt.ReceiptNumber, receipt.ReceiptDate.Date, receipt.ReceiptId)),
            Status = OutboxMessageStatus.Pending
        }, connection, transaction, GetDatabaseName<OutboxMessages>(), cancellationToken);

    #endregion

    /// <summary>munrct.paytype: C cash, Q cheque, R card, E EFT/online, T transfer.</summary>
    internal static string ToPayType(PaymentType type) => type switch
    {
        PaymentType.Cash => "C",
        PaymentType.Cheque => "Q",
        PaymentType.CreditCard or PaymentType.DebitCard => "R",
        PaymentType.EbtCardPayment or PaymentType.OnlinePayment => "E",
        PaymentType.BankTransfer => "T",
        _ => "C"
    };

    /// <summary>
    /// A stored paytype is trimmed and upper-cased first, so " q" reads as Cheque. Null, blank or
    /// any unlisted code reads as Cash, and R always reads back as CreditCard.
    /// </summary>
    private static PaymentType FromPayType(string? code) => code?.Trim().ToUpperInvariant() switch
    {
        "Q" => PaymentType.Cheque,
        "R" => PaymentType.CreditCard,
        "D" => PaymentType.DebitCard,
        "E" => PaymentType.OnlinePayment,
        "T" => PaymentType.BankTransfer,
        _ => PaymentType.Cash
    };

    /// <summary>
    /// Null, empty and whitespace-only values are treated alike, and any value that is kept is
    /// trimmed.
    /// </summary>
    private static string? NullIfBlank(string? value) => string.IsNullOrWhiteSpace(value) ? null : value.Trim();
}
