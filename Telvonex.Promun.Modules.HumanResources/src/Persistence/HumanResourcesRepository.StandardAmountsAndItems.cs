/*
 * Reads and writes pay item data with Dapper. Database and table names for the Payfdf, Paystdaf
 * and Payicf entity types come from TableMetadataExtensions. SetStandardAmountAsync finds an
 * employee's standard amount by pay frequency, employee, item code and ref. It inserts a row if
 * none exists; otherwise it updates the row and, only when the amount differs, writes an audit row
 * on a second connection. The two Payicf queries list every item by code or fetch one item, and
 * each method opens and disposes its own connection.
 */
using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Entities.Hrs;
using Telvonex.Dalrofen.Shared.Metadata;
using Dapper;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.HumanResources.Persistence;

internal partial class HumanResourcesRepository : IHumanResourcesRepository
{
    /// <summary>
    /// Returns (null, true) after an insert and (old amount, false) after an update. For example,
    /// with a stored 100 and a new 120, the row is updated, an audit row records old 100 and new
    /// 120, and the result is (100, false). A new 100 still updates but writes no audit row.
    /// </summary>
    public async Task<(decimal? existingStdAmt, bool isNew)> SetStandardAmountAsync(
        int empCode,
        string payFreq,
        int itemCode,
        string @ref,
        decimal stdAmt,
        string? glAccount,
        CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(
            TableMetadataExtensions.GetDatabaseName<Payfdf>());


        // The placeholders are positional "?" markers, so the p1 to p4 properties must stay in the
        // same order as the WHERE conditions: pay-freq, emp-code, item-code, ref.
        var checkSql =
            $"""
             SELECT "std-amt" AS std_amt,
                    "gl-acc"  AS gl_acc
             FROM {TableMetadataExtensions.GetTableName<Payfdf>()}
             WHERE "pay-freq"  = ?
               AND "emp-code"  = ?
               AND "item-code" = ?
               AND "ref"      = ?
             """;

        // QuerySingleOrDefaultAsync returns null when nothing matches and throws if more than one
        // row matches the four keys.
        var existingRow = await connection.QuerySingleOrDefaultAsync<dynamic>(
            checkSql,
            new DynamicParameters(new
            {
                p1 = payFreq,
                p2 = empCode,
                p3 = itemCode,
                p4 = @ref
            }));

        // A null GL account is stored as an empty string by both the insert and the update. The
        // gl_acc value read above is not used.
        var normalizedGlAccount = glAccount ?? string.Empty;

        if (existingRow == null)
        {
            var insertSql =
                $"""
                 INSERT INTO {TableMetadataExtensions.GetTableName<Payfdf>()}
                     ("pay-freq", "emp-code", "item-code",
                      "ref", "std-amt", "gl-acc")
                 VALUES (?, ?, ?, ?, ?, ?)
                 """;

            _logger.LogDebug(
                "Inserting new standard amount: emp={EmpCode}, item={ItemCode}, ref={Ref}, amt={Amt}",
                empCode, itemCode, @ref, stdAmt);

            await connection.ExecuteAsync(insertSql, new DynamicParameters(new
            {
                p1 = payFreq,
                p2 = empCode,
                p3 = itemCode,
                p4 = @ref,
                p5 = stdAmt,
                p6 = normalizedGlAccount
            }));

            // A null old amount tells the caller there was no earlier row, so there is nothing to
            // compare or audit.
            return (null, true);
        }

        var existing = new RowReader(existingRow);
        decimal existingStdAmt = existing.Dec("std_amt");
        // Decimal equality ignores scale, so 100.0 and 100.00 count as unchanged and produce no
        // audit row.
        var amountChanged = existingStdAmt != stdAmt;

        var updateSql =
            $"""
             UPDATE {TableMetadataExtensions.GetTableName<Payfdf>()}
             SET "std-amt" = ?,
                 "gl-acc"  = ?
             WHERE "pay-freq"  = ?
               AND "emp-code"  = ?
               AND "item-code" = ?
               AND "ref"      = ?
             """;

        _logger.LogDebug(
            "Updating standard amount: emp={EmpCode}, item={ItemCode}, ref={Ref}, amt={Amt}, changed={Changed}",
            empCode, itemCode, @ref, stdAmt, amountChanged);

        // The update runs even when the amount is the same, so a new GL account is still saved.
        await connection.ExecuteAsync(updateSql, new DynamicParameters(new
        {
            p1 = stdAmt,
            p2 = normalizedGlAccount,
            p3 = payFreq,
            p4 = empCode,
            p5 = itemCode,
            p6 = @ref
        }));

        // The audit insert comes after the update, on a separate connection to the Paystdaf
        // database, with no shared transaction. If the audit insert fails, the update already
        // written stays.
        if (amountChanged)
        {
            using var auditConnection = await _connectionManager.GetConnectionAsync(
                TableMetadataExtensions.GetDatabaseName<Paystdaf>());

            // The last three columns get fixed literals in the SQL. Only the date, keys and the
            // old and new amounts are bound. dat-chg receives DateTime.Today, which is a date with
            // the time part at midnight.
            var auditSql =
                $"""
                 INSERT INTO {TableMetadataExtensions.GetTableName<Paystdaf>()}
                     ("dat-chg", "emp-code", "item-code",
                      "ref", "old-amt", "std-amt",
                      "field-chg", "prog-name", "chg-id")
                 VALUES (?, ?, ?, ?, ?, ?, 'S', 'HRS020B.P', '1')
                 """;

            _logger.LogDebug(
                "Writing paystdaf audit: emp={EmpCode}, item={ItemCode}, old={Old}, new={New}",
                empCode, itemCode, existingStdAmt, stdAmt);

            await auditConnection.ExecuteAsync(auditSql, new DynamicParameters(new
            {
                p1 = DateTime.Today,
                p2 = empCode,
                p3 = itemCode,
                p4 = @ref,
                p5 = existingStdAmt,
                p6 = stdAmt
            }));
        }

        return (existingStdAmt, false);
    }

    public async Task<List<FinancialItemSummary>> GetFinancialItemsAsync(
        CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(
            TableMetadataExtensions.GetDatabaseName<Payicf>());

        // Hyphenated columns are aliased to underscore names so RowReader can read them by those
        // keys. Rows come back in item-code order.
        var sql =
            $"""
             SELECT
                 "item-code" AS item_code,
                 "descrip"   AS descrip,
                 "item-type" AS item_type,
                 "costing"   AS costing
             FROM {TableMetadataExtensions.GetTableName<Payicf>()}
             ORDER BY "item-code"
             """;

        _logger.LogDebug("Getting all financial items");

        var rows = await connection.QueryAsync<dynamic>(sql);

        // Each row is read through RowReader, so a null column gives the type's default.
        return rows.Select(row =>
        {
            var r = new RowReader(row);
            // Description is trimmed of surrounding whitespace, and the integer item_type is
            // turned into ItemType by MapItemType.
            return new FinancialItemSummary
            {
                ItemCode = r.Int("item_code"),
                Description = r.Str("descrip").Trim(),
                ItemType = MapItemType(r.Int("item_type")),
                Costing = r.Bool("costing")
            };
        }).ToList();
    }

    public async Task<FinancialItemDetail?> GetFinancialItemDetailAsync(
        int itemCode,
        CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(
            TableMetadataExtensions.GetDatabaseName<Payicf>());

        // Hyphenated columns are aliased to underscore names, while single-word columns keep their
        // own names. MapToFinancialItemDetail reads the row by these keys, so renaming an alias
        // here breaks that mapping.
        var sql =
            $"""
             SELECT
                 "item-code" AS item_code,   "cat",          "h-loan" AS h_loan,
                 "descrip",     "item-type" AS item_type,    "pair-code" AS pair_code,
                 "ye-clear" AS ye_clear,    "std-amt" AS std_amt,      "low-limit" AS low_limit,
                 "up-limit" AS up_limit,    "payslip",      "payslip-seq" AS payslip_seq,
                 "recon",       "cond-type" AS cond_type,    "cond-pr-code" AS cond_pr_code,
                 "cond-low-lim" AS cond_low_lim,"cond-up-lim" AS cond_up_lim,  "costing",
                 "loan",        "cost-d-or-c" AS cost_d_or_c,  "multi-ref" AS multi_ref,
                 "budget",      "budget-calc" AS budget_calc,  "gl-prefix" AS gl_prefix,
                 "gl-suffix" AS gl_suffix,   "m2-suffix" AS m2_suffix,    "std-gl" AS std_gl,
                 "fhist",       "calc-hol-pds" AS calc_hol_pds, "cheque",
                 "chq-grp" AS chq_grp,     "comm",         "vatable",
                 "comm-acc" AS comm_acc,    "accum-code" AS accum_code,   "prog-name" AS prog_name,
                 "prog-code1" AS prog_code1,  "prog-code2" AS prog_code2,   "operand",
                 "gl-acc" AS gl_acc,      "rsc-levy" AS rsc_levy,     "tolerance",
                 "tolerance-amt" AS tolerance_amt,"block-std" AS block_std,   "mun-cont" AS mun_cont,
                 "asc-drcr" AS asc_drcr,    "asc-icfs" AS asc_icfs
             FROM {TableMetadataExtensions.GetTableName<Payicf>()}
             WHERE "item-code" = ?
             """;

        _logger.LogDebug("Getting financial item detail: {ItemCode}", itemCode);

        // The single positional parameter binds to the item-code condition.
        var row = await connection.QuerySingleOrDefaultAsync<dynamic>(
            sql, new DynamicParameters(new { p1 = itemCode }));

        // Null means no item has this code. Otherwise the dynamic row goes to
        // MapToFinancialItemDetail.
        return row == null ? null : MapToFinancialItemDetail(row);
    }
}
