/*
 * Streams the employees of one department as an async sequence, reading rows one at a time as the
 * caller pulls them. Each employee row is left-joined to the department, bank, pay point, employee
 * type, disability and post tables so their descriptions come back in the same row. An optional
 * filter keeps only active employees, and rows are ordered by employee code. Each row is turned
 * into an Employee by MapToEmployee, and the connection stays open until the enumeration finishes
 * or is disposed.
 */
using System.Data.Common;
using System.Runtime.CompilerServices;
using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;
using Telvonex.Dalrofen.Shared.Entities.Hrs;
using Telvonex.Dalrofen.Shared.Metadata;
using Dapper;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.HumanResources.Persistence;

/// <summary>
/// Partial class containing streaming operations with IAsyncEnumerable.
/// Uses QueryUnbufferedAsync for memory-efficient iteration over large result sets.
/// </summary>
internal partial class HumanResourcesRepository
{
    /// <summary>
    /// Streams employees by department code.
    /// </summary>
    /// <param name="departmentCode">Department code to filter by.</param>
    /// <param name="activeOnly">If true, only returns active employees (LeaveInd = 0).</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Async enumerable of employees.</returns>
    public async IAsyncEnumerable<Employee> StreamByDepartmentAsync(
        int departmentCode,
        bool activeOnly = true,
        [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        // The cast is needed because QueryUnbufferedAsync extends DbConnection. In an async
        // iterator, this using disposes the connection only when the caller finishes or disposes
        // the enumerator, so it stays open while they consume the results.
        using var connection = (DbConnection)await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Paypmf>());
        
        // Only table names are interpolated into the SQL. The department code goes to the single
        // positional placeholder as a parameter. LEFT JOINs keep employees that have no matching
        // lookup row, and the description columns are then null. The join on grad-nr returns one
        // row for each matching post, so an employee with several posts appears several times.
        var sql = $"""
            SELECT
                p."emp-code" AS emp_code,
                p."surname" AS surname,
                p."first-names" AS first_names,
                p."inits" AS inits,
                p."em-title" AS em_title,
                p."id-no" AS id_no,
                p."tax-no" AS tax_no,
                p."em-passport" AS em_passport,
                p."leave-ind" AS leave_ind,
                p."start-date" AS start_date,
                p."leave-date" AS leave_date,
                p."appoint-date" AS appoint_date,
                p."incr-date" AS incr_date,
                p."contract-end-date" AS contract_end_date,
                p."po-sys" AS po_sys,
                p."dept" AS dept,
                p."grad-nr" AS grad_nr,
                p."occupation" AS occupation,
                p."sal-scale" AS sal_scale,
                p."notch" AS notch,
                p."etype" AS etype,
                p."disable-code" AS disable_code,
                p."birth-date" AS birth_date,
                p."sex" AS sex,
                p."mstatus" AS mstatus,
                p."em-lang" AS em_lang,
                p."pay-method" AS pay_method,
                p."pay-freq" AS pay_freq,
                p."pay-pt" AS pay_pt,
                p."std-hrs-per" AS std_hrs_per,
                p."bank-code" AS bank_code,
                p."bank-acc" AS bank_acc,
                p."acc-type" AS acc_type,
                p."email" AS email,
                p."cell" AS cell,
                p."tel" AS tel,
                p."addr1" AS addr1,
                p."addr2" AS addr2,
                p."addr3" AS addr3,
                p."pcode" AS pcode,
                d."descrip" AS dept_descrip,
                bnk."descrip" AS bank_descrip,
                ppt."descrip" AS paypoint_descrip,
                typ."et-descr" AS etype_descrip,
                dis."description" AS disability_descrip,
                post."grad-nr" AS post_grad_nr,
                post."occupation" AS post_occupation,
                post."scale" AS post_scale,
                post."dept" AS post_dept,
                post."major" AS post_major,
                post."function" AS post_function,
                post."po-vacant" AS post_vacant,
                post."po-frozen" AS post_frozen,
                post."po-sys" AS post_po_sys,
                post."po-hours" AS post_hours,
                post."workdays" AS post_workdays
            FROM {TableMetadataExtensions.GetTableName<Paypmf>()} p
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paydpt>()} d
                ON p."dept" = d."code"
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paybnk>()} bnk
                ON p."bank-code" = bnk."code"
            LEFT JOIN {TableMetadataExtensions.GetTableName<Payppt>()} ppt
                ON p."pay-pt" = ppt."code"
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paytyp>()} typ
                ON p."etype" = typ."etype"
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paydis>()} dis
                ON p."disable-code" = dis."code"
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paypost>()} post
                ON p."grad-nr" = post."grad-nr"
            WHERE p."dept" = ?
            """;
            
        // The filter must come after the WHERE clause so that the AND attaches to it.
        if (activeOnly)
        {
            // The leading newline keeps the clause apart from the last line of the raw string.
            sql += "\n  AND p.\"leave-ind\" = 0";
        }
        
        // ORDER BY is added last so it follows the optional filter, which SQL requires.
        sql += "\nORDER BY p.\"emp-code\"";

        // Logs the department code and the active flag when the query is built, before any row is
        // read.
        _logger.LogDebug(
            "Streaming employees by department: {DepartmentCode}, activeOnly: {ActiveOnly}",
            departmentCode, activeOnly);

        // The third argument passes no transaction. WithCancellation applies the token to each row
        // fetch, and EnumeratorCancellation also lets a token given to the caller's
        // WithCancellation reach this method.
        await foreach (var row in connection.QueryUnbufferedAsync<dynamic>(sql, new { departmentCode = departmentCode }, null).WithCancellation(cancellationToken))
        {
            // Rows are mapped and yielded one at a time, so the full result set is never held in
            // memory.
            yield return MapToEmployee(row);
        }
    }
}
