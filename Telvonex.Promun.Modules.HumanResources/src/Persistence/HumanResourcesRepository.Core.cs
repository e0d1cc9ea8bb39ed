/*
 * Holds the core of the human resources repository: its dependencies, the shared employee SELECT,
 * and look-ups of one employee and of item-code usage. Every method opens its own connection from
 * the database name of an entity class and disposes it on return. Both employee look-ups add their
 * filters to the shared SELECT, whose left joins keep an employee even when a code has no match.
 * The streaming helper reads rows lazily and maps each before the next is read.
 */
using System.Data;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Entities.Hrs;
using Telvonex.Dalrofen.Shared.Metadata;
using Dapper;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.HumanResources.Persistence;

/// <summary>
/// Constructor, fields and the single-employee and item-code lookups.
/// </summary>
internal partial class HumanResourcesRepository : IHumanResourcesRepository
{
    /// <summary>
    /// Supplies connections by database name; never null after construction.
    /// </summary>
    private readonly IConnectionManager _connectionManager;
    private readonly ILogger<HumanResourcesRepository> _logger;

    public HumanResourcesRepository(IConnectionManager connectionManager, ILogger<HumanResourcesRepository> logger)
    {
        _connectionManager = connectionManager ?? throw new ArgumentNullException(nameof(connectionManager));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// The employee SELECT of the list queries (same columns and joins), without a WHERE clause.
    /// </summary>
    private static string EmployeeSelectSql => $"""
        SELECT
            p."emp-code" AS emp_code, p."surname" AS surname, p."first-names" AS first_names, p."inits" AS inits,
            p."em-title" AS em_title, p."id-no" AS id_no, p."tax-no" AS tax_no, p."em-passport" AS em_passport,
            p."leave-ind" AS leave_ind, p."start-date" AS start_date, p."leave-date" AS leave_date,
            p."appoint-date" AS appoint_date, p."incr-date" AS incr_date, p."contract-end-date" AS contract_end_date,
            p."po-sys" AS po_sys, p."dept" AS dept, p."grad-nr" AS grad_nr, p."occupation" AS occupation,
            p."sal-scale" AS sal_scale, p."notch" AS notch, p."etype" AS etype, p."disable-code" AS disable_code,
            p."birth-date" AS birth_date, p."sex" AS sex, p."mstatus" AS mstatus, p."em-lang" AS em_lang,
            p."pay-method" AS pay_method, p."pay-freq" AS pay_freq, p."pay-pt" AS pay_pt, p."std-hrs-per" AS std_hrs_per,
            p."bank-code" AS bank_code, p."bank-acc" AS bank_acc, p."acc-type" AS acc_type, p."email" AS email,
            p."cell" AS cell, p."tel" AS tel, p."addr1" AS addr1, p."addr2" AS addr2, p."addr3" AS addr3, p."pcode" AS pcode,
            d."descrip" AS dept_descrip, bnk."descrip" AS bank_descrip, ppt."descrip" AS paypoint_descrip,
            typ."et-descr" AS etype_descrip, dis."description" AS disability_descrip,
            post."grad-nr" AS post_grad_nr, post."occupation" AS post_occupation, post."scale" AS post_scale,
            post."dept" AS post_dept, post."major" AS post_major, post."function" AS post_function,
            post."po-vacant" AS post_vacant, post."po-frozen" AS post_frozen, post."po-sys" AS post_po_sys,
            post."po-hours" AS post_hours, post."workdays" AS post_workdays, pf."func-descr" AS func_descr
        FROM {TableMetadataExtensions.GetTableName<Paypmf>()} p
        LEFT JOIN {TableMetadataExtensions.GetTableName<Paydpt>()} d ON p."dept" = d."code"
        LEFT JOIN {TableMetadataExtensions.GetTableName<Paybnk>()} bnk ON p."bank-code" = bnk."code"
        LEFT JOIN {TableMetadataExtensions.GetTableName<Payppt>()} ppt ON p."pay-pt" = ppt."code"
        LEFT JOIN {TableMetadataExtensions.GetTableName<Paytyp>()} typ ON p."etype" = typ."etype"
        LEFT JOIN {TableMetadataExtensions.GetTableName<Paydis>()} dis ON p."disable-code" = dis."code"
        LEFT JOIN {TableMetadataExtensions.GetTableName<Paypost>()} post ON p."grad-nr" = post."grad-nr"
        LEFT JOIN {TableMetadataExtensions.GetTableName<Payfunc>()} pf ON post."function" = pf."function"
        """;

    /// <inheritdoc />
    public async Task<Employee?> GetEmployeeByCodeAsync(int empCode, bool includeLeavers = false, CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Paypmf>());
        // With includeLeavers false, "leave-ind" = 0 is added, so a leaver's code yields null
        // instead of the row.
        var sql = EmployeeSelectSql + "\nWHERE p.\"emp-code\" = ?" + (includeLeavers ? "" : "\n  AND p.\"leave-ind\" = 0");

        _logger.LogDebug("Getting employee by code: {EmpCode}, includeLeavers: {IncludeLeavers}", empCode, includeLeavers);

        // The untyped query returns a dynamic row or null; the single property fills the single ?
        // marker.
        object? row = await connection.QueryFirstOrDefaultAsync(sql, new { p1 = empCode });
        return row == null ? null : MapToEmployee(row);
    }

    /// <inheritdoc />
    public async Task<Employee?> GetEmployeeByIdNumberAsync(string idNumber, bool includeLeavers = false, CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Paypmf>());
        // An ID number can stand on several rows (re-hires); the first by employee code is taken.
        var sql = EmployeeSelectSql + "\nWHERE p.\"id-no\" = ?" + (includeLeavers ? "" : "\n  AND p.\"leave-ind\" = 0") + "\nORDER BY p.\"emp-code\"";

        // Only the flag is logged, not the ID number itself.
        _logger.LogDebug("Getting employee by ID number, includeLeavers: {IncludeLeavers}", includeLeavers);

        // The ORDER BY makes the first row the lowest employee code among the matches.
        object? row = await connection.QueryFirstOrDefaultAsync(sql, new { p1 = idNumber });
        return row == null ? null : MapToEmployee(row);
    }

    /// <inheritdoc />
    public async Task<bool> FinancialItemExistsAsync(int itemCode, CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Payicf>());
        var sql = $"""SELECT COUNT(*) FROM {TableMetadataExtensions.GetTableName<Payicf>()} WHERE "item-code" = ?""";
        // COUNT is read as long and reduced to a yes or no.
        return await connection.ExecuteScalarAsync<long>(sql, new { p1 = itemCode }) > 0;
    }

    /// <summary>
    /// An item is in use while any employee's current (payfdf) or history (payfhf) rows carry it.
    /// </summary>
    public async Task<bool> FinancialItemInUseAsync(int itemCode, CancellationToken cancellationToken = default)
    {
        // One connection, opened for payfdf's database, serves both tables, so payfhf must be
        // reachable on it too.
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Payfdf>());
        // Current rows are checked first, and the loop stops at the first table with a match.
        foreach (var table in new[] { TableMetadataExtensions.GetTableName<Payfdf>(), TableMetadataExtensions.GetTableName<Payfhf>() })
        {
            if (await connection.ExecuteScalarAsync<long>($"""SELECT COUNT(*) FROM {table} WHERE "item-code" = ?""", new { p1 = itemCode }) > 0)
            {
                return true;
            }
        }
        // Reached only when both tables have no row with the code.
        return false;
    }
}

/// <summary>
/// Unbuffered row streaming for the repository's IAsyncEnumerable methods.
/// </summary>
internal static class ConnectionStreamingExtensions
{
    /// <summary>
    /// Reads rows one at a time through Dapper's QueryUnbufferedAsync and maps each before the next is read.
    /// </summary>
    public static async IAsyncEnumerable<T> StreamAsync<T>(
        this IDbConnection connection,
        string sql,
        object? param,
        Func<dynamic, T> map,
        [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        // QueryUnbufferedAsync is defined on DbConnection, so any other IDbConnection fails this
        // cast. The token passes through WithCancellation.
        await foreach (object row in ((DbConnection)connection).QueryUnbufferedAsync(sql, param).WithCancellation(cancellationToken))
        {
            // Rows are pulled only as the caller iterates, so the connection must stay open until
            // enumeration ends.
            yield return map(row);
        }
    }
}
