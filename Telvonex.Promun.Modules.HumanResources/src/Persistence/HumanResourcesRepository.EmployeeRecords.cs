/*
 * Reads employee-related human resources data from the payroll database: leave balances, contract
 * and movement history, major codes, employees under a major code, current and historical
 * financial lines, and financial item definitions. Each public method gets a connection for its
 * entity's database, builds SQL with positional `?` markers, adds optional filters, logs, and runs
 * the query through Dapper. Rows are then turned into domain objects by mapping helpers, some of
 * which are shared with other parts of this partial class. The connection is disposed when the
 * method returns, after the results have been turned into a list.
 */
namespace Telvonex.Dalrofen.Modules.HumanResources.Persistence;

using System.Data;
using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Entities.Hrs;
using Telvonex.Dalrofen.Shared.Metadata;
using Dapper;
using Microsoft.Extensions.Logging;

/// <summary>
/// Repository implementation for human resources data access using Dapper.
/// </summary>
internal partial class HumanResourcesRepository : IHumanResourcesRepository
{
    /// <summary>
    /// Gets leave balances for an employee.
    /// </summary>
    /// <param name="empCode">Employee code.</param>
    /// <param name="payFrequency">Optional pay frequency filter.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>List of leave balances.</returns>
    public async Task<List<LeaveBalance>> GetLeaveBalancesAsync(
        int empCode,
        string? payFrequency = null,
        CancellationToken cancellationToken = default)
    {
        // The database is picked from the Lvbal entity's metadata, so every query in a method must
        // target tables in that same database; the connection is disposed only after ToList has
        // consumed all rows.
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Lvbal>());
        // Hyphenated column names are quoted and aliased to underscore names so Dapper can match
        // them to entity members; only the table name is interpolated, and it comes from metadata,
        // never from caller input.
        string sql = $"""
SELECT
    lb."lvb-emp-code" AS lvb_emp_code,
    lb."lvb-type" AS lvb_type,
    lb."lvb-f-accum" AS lvb_f_accum,
    lb."lvb-h-accum" AS lvb_h_accum,
    lb."lvb-comp-accum" AS lvb_comp_accum,
    lb."lvb-comp-total" AS lvb_comp_total,
    lb."lvb-pay-freq" AS lvb_pay_freq,
    lb."lvb-po-sys" AS lvb_po_sys,
    lb."lvb-last-cr-date" AS lvb_last_cr_date,
    lb."lvb-st-cr-date" AS lvb_st_cr_date
FROM {TableMetadataExtensions.GetTableName<Lvbal>()} lb
WHERE lb."lvb-emp-code" = ?
""";

        // Null and empty pay frequency are treated alike: neither adds a filter, so all pay
        // frequencies for the employee are returned.
        if (!string.IsNullOrEmpty(payFrequency))
        {
            sql += "\n  AND lb.\"lvb-pay-freq\" = ?";
        }

        _logger.LogDebug("Getting leave balances for employee: {EmpCode}, payFrequency: {PayFrequency}",
            empCode, payFrequency);

        // The parameter object repeats the test used for the SQL, so one `?` always goes with one
        // value and two with two; for empCode 1001 and "M" the query has two markers and gets
        // EmpCode then PayFrequency.
        object param;
        if (!string.IsNullOrEmpty(payFrequency))
        {
            param = new { EmpCode = empCode, PayFrequency = payFrequency };
        }
        else
        {
            param = new { EmpCode = empCode };
        }

        // Rows are read straight into the Lvbal entity and then converted one by one; an employee
        // with no balances yields an empty list, not null.
        var rows = await connection.QueryAsync<Lvbal>(sql, param);
        return rows.Select(MapToLeaveBalance).ToList();
    }

    /// <summary>
    /// Gets contract history for an employee.
    /// </summary>
    /// <param name="empCode">Employee code.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>List of contract history entries.</returns>
    public async Task<List<ContractHistory>> GetContractHistoryAsync(
        int empCode,
        CancellationToken cancellationToken = default)
    {
        // The connection's database comes from Paycht, the same entity whose table is queried
        // below.
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Paycht>());
        // Ascending start-date order means the first entry is the earliest contract.
        string sql = $"""
SELECT
    "emp-code" AS emp_code,
    "contract-no" AS contract_no,
    "start-date" AS start_date,
    "end-date" AS end_date,
    "description" AS description,
    "remarks" AS remarks,
    "grad-nr" AS grad_nr,
    "occupation" AS occupation,
    "scale" AS scale,
    "notch" AS notch,
    "dept" AS dept
FROM {TableMetadataExtensions.GetTableName<Paycht>()}
WHERE "emp-code" = ?
ORDER BY "start-date"
""";

        _logger.LogDebug("Getting contract history for employee: {EmpCode}", empCode);

        // The query has a single marker, so one value is passed.
        var rows = await connection.QueryAsync<Paycht>(sql, new { EmpCode = empCode });
        return rows.Select(MapToContractHistory).ToList();
    }

    /// <summary>
    /// Gets movement history for an employee.
    /// </summary>
    /// <param name="empCode">Employee code.</param>
    /// <param name="fromDate">Optional start date filter.</param>
    /// <param name="toDate">Optional end date filter.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>List of movement events.</returns>
    public async Task<List<MovementEvent>> GetEmployeeMovementsAsync(
        int empCode,
        DateTime? fromDate = null,
        DateTime? toDate = null,
        CancellationToken cancellationToken = default)
    {
        // Payehist and Payechg are joined in one statement, so both tables have to be reachable
        // through the database chosen here.
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Payehist>());
        // The LEFT JOIN keeps history rows whose change code has no matching row in the change
        // table; for those rows ec_descr and ec_leaver come back null.
        string sql = $"""
SELECT
    h."emp-code" AS emp_code,
    h."hi-event-date" AS hi_event_date,
    h."echange" AS echange,
    h."start-date" AS start_date,
    h."leave-date" AS leave_date,
    h."leave-ind" AS leave_ind,
    h."grad-nr" AS grad_nr,
    h."occupation" AS occupation,
    h."sal-scale" AS sal_scale,
    h."notch" AS notch,
    h."dept" AS dept,
    h."hi-comment" AS hi_comment,
    c."ec-descr" AS ec_descr,
    c."ec-leaver" AS ec_leaver
FROM {TableMetadataExtensions.GetTableName<Payehist>()} h
LEFT JOIN {TableMetadataExtensions.GetTableName<Payechg>()} c
    ON h."echange" = c."echange"
WHERE h."emp-code" = ?
""";

        // DynamicParameters are used here because the number of values depends on which date
        // bounds were given; names run p1, p2, p3 in the same order as the markers.
        var parameters = new DynamicParameters();
        parameters.Add("p1", empCode);

        // The counter is advanced only when a filter is added, so names stay consecutive: with
        // only toDate given, toDate becomes p2, not p3.
        int paramIndex = 2;

        if (fromDate.HasValue)
        {
            // The bounds are inclusive, and the full DateTime, time of day included, is compared,
            // unlike GetFinancialHistoryAsync, which drops the time.
            sql += "\n  AND h.\"hi-event-date\" >= ?";
            parameters.Add($"p{paramIndex++}", fromDate.Value);
        }

        if (toDate.HasValue)
        {
            sql += "\n  AND h.\"hi-event-date\" <= ?";
            parameters.Add($"p{paramIndex++}", toDate.Value);
        }

        // ORDER BY is appended after all optional filters because SQL requires WHERE conditions to
        // come before it.
        sql += "\nORDER BY h.\"hi-event-date\"";

        _logger.LogDebug("Getting movement history for employee: {EmpCode}, fromDate: {FromDate}, toDate: {ToDate}",
            empCode, fromDate, toDate);

        // A dynamic result is used because the joined change-table columns are not part of the
        // Payehist entity.
        var rows = await connection.QueryAsync<dynamic>(sql, parameters);

        return rows.Select(MapToMovementEvent).ToList();
    }

    /// <summary>
    /// Gets all major codes with descriptions.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>List of major codes.</returns>
    public async Task<List<MajorCode>> GetMajorCodesAsync(
        CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Paymaj>());
        // No filter and no parameters: the whole table is returned in major-code order.
        string sql = $"""
SELECT
    "major" AS major,
    "descr" AS descr
FROM {TableMetadataExtensions.GetTableName<Paymaj>()}
ORDER BY "major"
""";

        _logger.LogDebug("Getting all major codes");

        var rows = await connection.QueryAsync<Paymaj>(sql);
        return rows.Select(MapToMajorCode).ToList();
    }

    /// <summary>
    /// Gets employees by major code.
    /// </summary>
    /// <param name="majorCode">Major code.</param>
    /// <param name="payrollSystem">Optional payroll system filter.</param>
    /// <param name="includeLeavers">Whether to include leavers.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>List of employees.</returns>
    public async Task<List<Employee>> GetEmployeesByMajorCodeAsync(
        string majorCode,
        string? payrollSystem = null,
        bool includeLeavers = false,
        CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Paypmf>());
        // A null, empty or "ZZ" payroll system (case-insensitive, so "zz" too) counts as all
        // systems and adds no filter.
        bool isWildcard = string.IsNullOrEmpty(payrollSystem) ||
            payrollSystem.Equals("ZZ", StringComparison.OrdinalIgnoreCase);

        // The INNER JOIN drops any employee whose grade number has no post row or whose post has a
        // nonzero po-vacant; the LEFT JOIN keeps employees without a matching department, with
        // dept_descrip null.
        string sql = $"""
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
    d."descrip" AS dept_descrip
FROM {TableMetadataExtensions.GetTableName<Paypmf>()} p
INNER JOIN {TableMetadataExtensions.GetTableName<Paypost>()} po
    ON p."grad-nr" = po."grad-nr"
LEFT JOIN {TableMetadataExtensions.GetTableName<Paydpt>()} d
    ON p."dept" = d."code"
WHERE po."major" = ?
  AND po."po-vacant" = 0
""";

        // This condition and the parameter object below are both driven by isWildcard. If
        // they are split, the count of `?` markers will no longer match the count of values.
        if (!isWildcard)
        {
            sql += "\n  AND po.\"po-sys\" = ?";
        }

        // This filter is a literal, not a marker, so it does not change how many values must be
        // passed.
        if (!includeLeavers)
        {
            sql += "\n  AND p.\"leave-ind\" = 0";
        }

        sql += "\nORDER BY p.\"emp-code\"";

        // "ALL" is logged only when payrollSystem is null; an empty string or "ZZ" is logged as
        // given, even though both are treated as wildcards.
        _logger.LogDebug("Getting employees by major code: {MajorCode}, payrollSystem: {PayrollSystem}, includeLeavers: {IncludeLeavers}",
            majorCode, payrollSystem ?? "ALL", includeLeavers);

        object param;
        // For major "A" with system "P1", two markers are bound to MajorCode then PayrollSystem;
        // for "ZZ" only MajorCode is sent.
        if (!isWildcard)
        {
            param = new { MajorCode = majorCode, PayrollSystem = payrollSystem };
        }
        else
        {
            param = new { MajorCode = majorCode };
        }

        var rows = await connection.QueryAsync<dynamic>(sql, param);
        return rows.Select(MapToEmployee).ToList();
    }

    /// <summary>
    /// Gets current financial details for an employee.
    /// </summary>
    /// <param name="empCode">Employee code.</param>
    /// <param name="payFrequency">Pay frequency.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>List of financial details.</returns>
    public async Task<List<FinancialDetail>> GetCurrentFinancialsAsync(
        int empCode,
        string payFrequency,
        CancellationToken cancellationToken = default)
    {
        // Payfdf and Payicf are joined, so both must sit in the database picked from Payfdf.
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Payfdf>());
        // A line is returned only if at least one of its five amount columns is nonzero; an
        // all-zero line is left out even though the item is on file. The LEFT JOIN leaves
        // item_descrip, item_type and recon null when the item code has no definition.
        string sql = $"""
SELECT
    f."pay-freq" AS pay_freq,
    f."emp-code" AS emp_code,
    f."item-code" AS item_code,
    f."ref" AS ref,
    f."std-amt" AS std_amt,
    f."inp-tp" AS inp_tp,
    f."amt-tp" AS amt_tp,
    f."ytd-amt" AS ytd_amt,
    f."adj-tp" AS adj_tp,
    f."ntp" AS ntp,
    f."ntt" AS ntt,
    i."descrip" AS item_descrip,
    i."item-type" AS item_type,
    i."recon" AS recon
FROM {TableMetadataExtensions.GetTableName<Payfdf>()} f
LEFT JOIN {TableMetadataExtensions.GetTableName<Payicf>()} i
    ON f."item-code" = i."item-code"
WHERE f."emp-code" = ?
  AND f."pay-freq" = ?
  AND (
      f."inp-tp" <> 0 OR
      f."amt-tp" <> 0 OR
      f."adj-tp" <> 0 OR
      f."std-amt" <> 0 OR
      f."ytd-amt" <> 0
  )
ORDER BY f."item-code", f."ref"
""";

        _logger.LogDebug("Getting current financials for employee: {EmpCode}, payFrequency: {PayFrequency}",
            empCode, payFrequency);

        // Both filters are required here, so exactly two values are always sent, in the order of
        // the markers.
        var rows = await connection.QueryAsync<dynamic>(sql, new { EmpCode = empCode, PayFrequency = payFrequency });
        return rows.Select(MapToFinancialDetail).ToList();
    }

    /// <summary>
    /// Gets financial history for an employee and item.
    /// </summary>
    /// <param name="empCode">Employee code.</param>
    /// <param name="itemCode">Item code.</param>
    /// <param name="reference">Payment reference.</param>
    /// <param name="fromDate">Optional start date filter.</param>
    /// <param name="toDate">Optional end date filter.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>List of financial history entries.</returns>
    public async Task<List<FinancialHistory>> GetFinancialHistoryAsync(
        int empCode,
        int itemCode,
        string reference,
        DateTime? fromDate = null,
        DateTime? toDate = null,
        CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Payfhf>());
        // Employee, item and reference all have to match; reference is compared exactly, so
        // different references for the same item give separate histories.
        string sql = $"""
SELECT
    h."emp-code" AS emp_code,
    h."item-code" AS item_code,
    h."ref" AS ref,
    h."run-date" AS run_date,
    h."std-amt" AS std_amt,
    h."inp-tp" AS inp_tp,
    h."adj-tp" AS adj_tp,
    h."amt-tp" AS amt_tp,
    h."ntp" AS ntp,
    h."ntt" AS ntt
FROM {TableMetadataExtensions.GetTableName<Payfhf>()} h
WHERE h."emp-code" = ?
  AND h."item-code" = ?
  AND h."ref" = ?
""";

        var parameters = new DynamicParameters();
        parameters.Add("p1", empCode);
        parameters.Add("p2", itemCode);
        // A null reference is sent as an empty string, so it matches rows whose ref is empty
        // rather than adding no filter.
        parameters.Add("p3", reference ?? string.Empty);

        // Numbering continues from p4 because p1 to p3 are already taken by the fixed filters.
        int paramIndex = 4;

        if (fromDate.HasValue)
        {
            sql += "\n  AND h.\"run-date\" >= ?";
            // Date drops the time of day from each bound, so a bound passed with an afternoon time
            // is compared as midnight of that day.
            parameters.Add($"p{paramIndex++}", fromDate.Value.Date);
        }

        if (toDate.HasValue)
        {
            sql += "\n  AND h.\"run-date\" <= ?";
            parameters.Add($"p{paramIndex++}", toDate.Value.Date);
        }

        // Ordering by run date hands CalculateRunningTotals the rows in date order.
        sql += "\nORDER BY h.\"run-date\"";

        _logger.LogDebug("Getting financial history for employee: {EmpCode}, itemCode: {ItemCode}, ref: {Reference}",
            empCode, itemCode, reference);

        var rows = await connection.QueryAsync<dynamic>(sql, parameters);

        // Rows are not mapped one by one here; CalculateRunningTotals builds the whole result list
        // from the raw rows.
        return CalculateRunningTotals(rows);
    }

    /// <summary>
    /// Gets a financial item by code.
    /// </summary>
    /// <param name="itemCode">Item code.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Financial item if found.</returns>
    public async Task<FinancialItem?> GetFinancialItemAsync(
        int itemCode,
        CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Payicf>());
        string sql = $"""
SELECT
    "item-code" AS item_code,
    "descrip" AS descrip,
    "item-type" AS item_type,
    "recon" AS recon,
    "std-amt" AS std_amt,
    "block-std" AS block_std,
    "multi-ref" AS multi_ref
FROM {TableMetadataExtensions.GetTableName<Payicf>()}
WHERE "item-code" = ?
""";

        _logger.LogDebug("Getting financial item: {ItemCode}", itemCode);

        var parameters = new DynamicParameters();
        parameters.Add("p1", itemCode);
        // Dapper's QuerySingleOrDefaultAsync returns null when no row matches and throws if more
        // than one does, so an item code is expected to be unique in this table.
        var row = await connection.QuerySingleOrDefaultAsync<Payicf>(sql, parameters);
        // A missing item gives null rather than an exception.
        return row != null ? MapToFinancialItem(row) : null;
    }

    // Mapping methods
    private static Employee MapToEmployee(dynamic row)
    {
        // Columns are read by alias through RowReader, so each name here has to match an alias in
        // the SQL that produced the row.
        var r = new RowReader(row);
        return new Employee
        {
            EmpCode = r.Int("emp_code"),
            Surname = r.Str("surname"),
            FirstNames = r.Str("first_names"),
            Initials = r.Str("inits"),
            Title = r.Str("em_title"),
            IdNumber = r.Str("id_no"),
            TaxNumber = r.Str("tax_no"),
            PassportNumber = r.Str("em_passport"),
            Status = r.Int("leave_ind") == 0 ? EmployeeStatus.Active : EmployeeStatus.Terminated,
            StartDate = r.Date("start_date"),
            LeaveDate = r.NullableDate("leave_date"),
            AppointmentDate = r.NullableDate("appoint_date"),
            IncrementDate = r.NullableDate("incr_date"),
            ContractEndDate = r.NullableDate("contract_end_date"),
            PayrollSystem = r.Str("po_sys"),
            DepartmentCode = r.Int("dept"),
            DepartmentName = r.Str("dept_descrip"),
            PostGrade = r.Str("grad_nr"),
            Occupation = r.Str("occupation"),
            SalaryScale = r.Str("sal_scale"),
            Notch = r.Dec("notch"),
            EmployeeType = r.Str("etype"),
            EmployeeTypeDescription = r.StrOrNull("etype_descrip"),
            BirthDate = r.NullableDate("birth_date"),
            Gender = MapGender(r.StrOrNull("sex")),
            MaritalStatus = MapMaritalStatus(r.StrOrNull("mstatus")),
            Language = MapLanguage(r.StrOrNull("em_lang")),
            PaymentMethod = MapPaymentMethod(r.StrOrNull("pay_method")),
            PayFrequency = r.Str("pay_freq"),
            PayPoint = r.Int("pay_pt"),
            PayPointName = r.StrOrNull("paypoint_descrip"),
            StandardHoursPerPeriod = r.Dec("std_hrs_per"),
            BankCode = r.Int("bank_code"),
            BankName = r.StrOrNull("bank_descrip"),
            BankAccountNumber = r.Str("bank_acc"),
            AccountType = r.Str("acc_type"),
            DisabilityCode = r.StrOrNull("disable_code"),
            DisabilityDescription = r.StrOrNull("disability_descrip"),
            Post = MapToPost(r),
            Email = r.Str("email"),
            CellPhone = r.Str("cell"),
            WorkPhone = r.Str("tel"),
            Address1 = r.Str("addr1"),
            Address2 = r.Str("addr2"),
            Address3 = r.Str("addr3"),
            PostalCode = r.Str("pcode"),
        };
    }

    /// <summary>
    /// The post is built from its own set of columns prefixed post_, apart from the employee's own
    /// grad_nr, occupation and scale.
    /// </summary>
    private static Post? MapToPost(RowReader r)
    {
        string? gradNr = r.Str("post_grad_nr");
        // A null or empty post grade number is the signal that there is no post, and Post is then
        // left null.
        if (string.IsNullOrEmpty(gradNr))
        {
            return null;
        }

        return new Post
        {
            GradeNumber = gradNr,
            Occupation = r.Str("post_occupation"),
            Scale = r.Str("post_scale"),
            DepartmentCode = r.Int("post_dept"),
            MajorCode = r.Str("post_major"),
            Function = r.Int("post_function"),
            FunctionDescription = r.StrOrNull("func_descr"),
            IsVacant = r.Bool("post_vacant"),
            IsFrozen = r.Bool("post_frozen"),
            PayrollSystem = r.Str("post_po_sys"),
            Hours = r.Dec("post_hours"),
            Workdays = r.Int("post_workdays"),
        };
    }

    private static Department MapToDepartment(Paydpt entity)
    {
        // A straight copy of three fields from the Paydpt entity.
        return new Department
        {
            Code = entity.code,
            Description = entity.descrip,
            GlPrefix = entity.gl_prefix,
        };
    }
}
