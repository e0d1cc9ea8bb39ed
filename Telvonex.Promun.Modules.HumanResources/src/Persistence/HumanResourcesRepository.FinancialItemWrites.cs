/*
 * Writes rows of the financial item table mapped by Payicf: one method inserts or updates a whole
 * item record, and the other deletes one by item code. Both open a connection to the database
 * named for Payicf and build SQL with unnamed question-mark placeholders. They pass values through
 * Dapper in a dictionary whose p1, p2, ... keys follow placeholder order. The insert and update
 * cover the same 47 columns, but the update moves item-code from the first column into the WHERE
 * clause, so its values shift down by one and the item code comes last.
 */
using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;
using Telvonex.Dalrofen.Shared.Entities.Hrs;
using Telvonex.Dalrofen.Shared.Metadata;
using Dapper;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.HumanResources.Persistence;

internal partial class HumanResourcesRepository : IHumanResourcesRepository
{
    /// <summary>
    /// isAdd alone decides between INSERT and UPDATE, and nothing checks first whether the row
    /// exists, so callers pass true only for a new item code and false for an existing one. Both
    /// branches write every column, so an update replaces all stored fields with the values held in
    /// detail.
    /// </summary>
    public async Task UpsertFinancialItemAsync(
        FinancialItemDetail detail, bool isAdd, CancellationToken cancellationToken = default)
    {
        // The using declaration disposes the connection when the method returns, after whichever
        // statement ran.
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Payicf>());

        // The two integer arrays are turned into single column values by SerializeIntArray once,
        // before branching, because both statements store them, in accum-code and asc-icfs.
        var accumCode    = SerializeIntArray(detail.AccumulatorCodes);
        var assocItemCd  = SerializeIntArray(detail.AssociatedItemCodes);
        var debitCredit  = detail.CostDebitOrCredit;

        if (isAdd)
        {
            // The hyphenated column names have to be double-quoted in the SQL. The 47 placeholders
            // carry no names, so the match relies on position, and a new column needs its name, a
            // question mark and a value at the same position in each list.
            var sql = $"""
                INSERT INTO {TableMetadataExtensions.GetTableName<Payicf>()}
                    ("item-code", "cat",         "h-loan",
                     "descrip",   "item-type",   "pair-code",
                     "ye-clear",  "std-amt",     "low-limit",
                     "up-limit",  "payslip",     "payslip-seq",
                     "recon",     "cond-type",   "cond-pr-code",
                     "cond-low-lim","cond-up-lim","costing",
                     "loan",      "cost-d-or-c", "multi-ref",
                     "budget",    "budget-calc", "gl-prefix",
                     "gl-suffix", "m2-suffix",   "std-gl",
                     "fhist",     "calc-hol-pds","cheque",
                     "chq-grp",   "comm",        "vatable",
                     "comm-acc",  "accum-code",  "prog-name",
                     "prog-code1","prog-code2",  "operand",
                     "gl-acc",    "rsc-levy",    "tolerance",
                     "tolerance-amt","block-std","mun-cont",
                     "asc-drcr",  "asc-icfs")
                VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?,
                        ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?,
                        ?, ?, ?, ?, ?)
                """;
            _logger.LogDebug("Inserting financial item {ItemCode}", detail.ItemCode);
            // Keys p1 to p47 run in the column order above. For example, item-type is the fifth
            // column, so its value sits at p5. ItemType and ReconciliationType are cast to int so
            // that their numeric values are stored.
            await connection.ExecuteAsync(sql, new DynamicParameters(new Dictionary<string, object?>
            {
                ["p1"]  = detail.ItemCode,
                ["p2"]  = detail.Category,
                ["p3"]  = detail.HomeLoan,
                ["p4"]  = detail.Description,
                ["p5"]  = (int)detail.ItemType,
                ["p6"]  = detail.PairCode,
                ["p7"]  = detail.YearEndClear,
                ["p8"]  = detail.StandardAmount,
                ["p9"]  = detail.LowerLimit,
                ["p10"] = detail.UpperLimit,
                ["p11"] = detail.PayslipCode,
                ["p12"] = detail.PayslipSequence,
                ["p13"] = (int)detail.ReconciliationType,
                ["p14"] = detail.ConditionType,
                ["p15"] = detail.ConditionPairCode,
                ["p16"] = detail.ConditionLowerLimit,
                ["p17"] = detail.ConditionUpperLimit,
                ["p18"] = detail.Costing,
                ["p19"] = detail.Loan,
                ["p20"] = debitCredit,
                ["p21"] = detail.MultiRef,
                ["p22"] = detail.Budget,
                ["p23"] = detail.BudgetCalc,
                ["p24"] = detail.GlPrefix,
                ["p25"] = detail.GlSuffix,
                ["p26"] = detail.M2Suffix,
                ["p27"] = detail.StdGl,
                ["p28"] = detail.MonthlyHistory,
                ["p29"] = detail.CalculateLeavePay,
                ["p30"] = detail.PrintCheque,
                ["p31"] = detail.ChequeGroup,
                ["p32"] = detail.Commission,
                ["p33"] = detail.Vatable,
                ["p34"] = detail.CommissionAccount,
                ["p35"] = accumCode,
                ["p36"] = detail.ProgramName,
                ["p37"] = detail.ProgramCode1,
                ["p38"] = detail.ProgramCode2,
                ["p39"] = detail.Operand,
                ["p40"] = detail.GlAccount,
                ["p41"] = detail.RscLevy,
                ["p42"] = detail.Tolerance,
                ["p43"] = detail.ToleranceAmount,
                ["p44"] = detail.BlockStd,
                ["p45"] = detail.MunicipalContribution,
                ["p46"] = detail.AssocDebitCredit,
                ["p47"] = assocItemCd
            }));
        }
        else
        {
            // Each interpolated piece only emits a quoted column name, giving the same text as the
            // insert's quoted list. item-code is left out of SET and used in WHERE, so an item's
            // code cannot change through this path. An item code that matches no row updates
            // nothing, and the row count from ExecuteAsync is not read.
            var sql = $"""
                UPDATE {TableMetadataExtensions.GetTableName<Payicf>()}
                SET {"\"cat\""}=?,          {"\"h-loan\""}=?,
                    {"\"descrip\""}=?,      {"\"item-type\""}=?,   {"\"pair-code\""}=?,
                    {"\"ye-clear\""}=?,     {"\"std-amt\""}=?,     {"\"low-limit\""}=?,
                    {"\"up-limit\""}=?,     {"\"payslip\""}=?,     {"\"payslip-seq\""}=?,
                    {"\"recon\""}=?,        {"\"cond-type\""}=?,   {"\"cond-pr-code\""}=?,
                    {"\"cond-low-lim\""}=?, {"\"cond-up-lim\""}=?, {"\"costing\""}=?,
                    {"\"loan\""}=?,         {"\"cost-d-or-c\""}=?, {"\"multi-ref\""}=?,
                    {"\"budget\""}=?,       {"\"budget-calc\""}=?, {"\"gl-prefix\""}=?,
                    {"\"gl-suffix\""}=?,    {"\"m2-suffix\""}=?,   {"\"std-gl\""}=?,
                    {"\"fhist\""}=?,        {"\"calc-hol-pds\""}=?,{"\"cheque\""}=?,
                    {"\"chq-grp\""}=?,      {"\"comm\""}=?,        {"\"vatable\""}=?,
                    {"\"comm-acc\""}=?,     {"\"accum-code\""}=?,  {"\"prog-name\""}=?,
                    {"\"prog-code1\""}=?,   {"\"prog-code2\""}=?,  {"\"operand\""}=?,
                    {"\"gl-acc\""}=?,       {"\"rsc-levy\""}=?,    {"\"tolerance\""}=?,
                    {"\"tolerance-amt\""}=?,{"\"block-std\""}=?,   {"\"mun-cont\""}=?,
                    {"\"asc-drcr\""}=?,     {"\"asc-icfs\""}=?
                WHERE {"\"item-code\""} = ?
                """;
            _logger.LogDebug("Updating financial item {ItemCode}", detail.ItemCode);
            // Every value sits one key lower than in the insert because item-code is gone from the
            // front. For example, Category moves from p2 to p1, and ItemCode goes last as p47 to
            // fill the WHERE placeholder.
            await connection.ExecuteAsync(sql, new DynamicParameters(new Dictionary<string, object?>
            {
                ["p1"]  = detail.Category,
                ["p2"]  = detail.HomeLoan,
                ["p3"]  = detail.Description,
                ["p4"]  = (int)detail.ItemType,
                ["p5"]  = detail.PairCode,
                ["p6"]  = detail.YearEndClear,
                ["p7"]  = detail.StandardAmount,
                ["p8"]  = detail.LowerLimit,
                ["p9"]  = detail.UpperLimit,
                ["p10"] = detail.PayslipCode,
                ["p11"] = detail.PayslipSequence,
                ["p12"] = (int)detail.ReconciliationType,
                ["p13"] = detail.ConditionType,
                ["p14"] = detail.ConditionPairCode,
                ["p15"] = detail.ConditionLowerLimit,
                ["p16"] = detail.ConditionUpperLimit,
                ["p17"] = detail.Costing,
                ["p18"] = detail.Loan,
                ["p19"] = debitCredit,
                ["p20"] = detail.MultiRef,
                ["p21"] = detail.Budget,
                ["p22"] = detail.BudgetCalc,
                ["p23"] = detail.GlPrefix,
                ["p24"] = detail.GlSuffix,
                ["p25"] = detail.M2Suffix,
                ["p26"] = detail.StdGl,
                ["p27"] = detail.MonthlyHistory,
                ["p28"] = detail.CalculateLeavePay,
                ["p29"] = detail.PrintCheque,
                ["p30"] = detail.ChequeGroup,
                ["p31"] = detail.Commission,
                ["p32"] = detail.Vatable,
                ["p33"] = detail.CommissionAccount,
                ["p34"] = accumCode,
                ["p35"] = detail.ProgramName,
                ["p36"] = detail.ProgramCode1,
                ["p37"] = detail.ProgramCode2,
                ["p38"] = detail.Operand,
                ["p39"] = detail.GlAccount,
                ["p40"] = detail.RscLevy,
                ["p41"] = detail.Tolerance,
                ["p42"] = detail.ToleranceAmount,
                ["p43"] = detail.BlockStd,
                ["p44"] = detail.MunicipalContribution,
                ["p45"] = detail.AssocDebitCredit,
                ["p46"] = assocItemCd,
                ["p47"] = detail.ItemCode
            }));
        }
    }

    /// <summary>
    /// Removes the row whose item-code equals itemCode. If no row has that code, nothing is deleted
    /// and the method still completes, since the affected-row count is not read.
    /// </summary>
    public async Task DeleteFinancialItemAsync(int itemCode, CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Payicf>());

        var sql = $"""
            DELETE FROM {TableMetadataExtensions.GetTableName<Payicf>()}
            WHERE {"\"item-code\""} = ?
            """;
        _logger.LogDebug("Deleting financial item {ItemCode}", itemCode);
        // The single value fills the one placeholder in the WHERE clause.
        await connection.ExecuteAsync(sql, new DynamicParameters(new Dictionary<string, object?>
        {
            ["p1"] = itemCode
        }));
    }
}
