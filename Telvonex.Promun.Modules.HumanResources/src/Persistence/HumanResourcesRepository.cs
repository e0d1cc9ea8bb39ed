/*
 * Reads payroll and staff records with Dapper, taking every table name and database name from
 * TableMetadataExtensions and opening a fresh connection from _connectionManager in each method,
 * which is disposed when that method or iterator ends. Payslip lines come from payfhf for the
 * calendar month of the target date; only when that month has no rows are they read from payfdf
 * instead, and the returned flag tells the caller which source was used. Employee queries share
 * one wide column list joined to department, bank, pay point, employee type, disability and post
 * lookups, and each row is turned into an Employee by MapToEmployee. The list methods buffer every
 * row, while the streaming methods yield rows one at a time and keep the connection open until
 * enumeration stops. Filters are bound through positional ? markers, so values must be supplied in
 * the same order as the markers appear in the finished SQL text.
 */
using System.Runtime.CompilerServices;
using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;
using Dapper;
using Microsoft.Extensions.Logging;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Entities.Hrs;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Modules.HumanResources.Persistence;

internal partial class HumanResourcesRepository : IHumanResourcesRepository
{
    /// <inheritdoc />
    public async Task<(List<PayslipLine> Lines, bool IsFirstPayroll)> GetPayslipLinesAsync(int empCode, string payFreq, DateTime targetDate, CancellationToken cancellationToken = default)
    {
        // The connection is chosen by the database that holds Payfhf and is reused for both the
        // monthly query and the payfdf fallback, so both tables are assumed to be reachable
        // through that one connection.
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Payfhf>());

        // The window is the whole calendar month containing targetDate, whatever its day or time:
        // a target on the 17th at noon gives the 1st of that month at midnight as the inclusive
        // start.
        var dateFrom = new DateTime(targetDate.Year, targetDate.Month, 1);
        // The end bound is the 1st of the following month and is used with a strict less-than, so
        // every run on the last day of the month, whatever its time, is still inside the window;
        // AddMonths also carries December over into January of the next year.
        var dateTo = dateFrom.AddMonths(1);

        // Step 1: Monthly transactions from payfhf
        var sql = $"""
            SELECT
                h.{"\"item-code\""}   AS {"item_code"},
                i.{"\"descrip\""}      AS {"descrip"},
                i.{"\"recon\""}        AS {"recon"},
                i.{"\"payslip-seq\""}  AS {"payslip_seq"},
                h.{"\"ref\""}         AS {"ref"},
                h.{"\"amt-tp\""}       AS {"amt_tp"},
                h.{"\"run-date\""}     AS {"run_date"},
                h.{"\"remarks\""}      AS {"remarks"}
            FROM {TableMetadataExtensions.GetTableName<Payfhf>()} h
            JOIN {TableMetadataExtensions.GetTableName<Payicf>()} i
                ON i.{"\"item-code\""} = h.{"\"item-code\""}
            WHERE h.{"\"emp-code\""} = ?
              AND h.{"\"pay-freq\""} = ?
              AND h.{"\"run-date\""} >= ?
              AND h.{"\"run-date\""} < ?
            ORDER BY i.{"\"payslip-seq\""}
            """;

        _logger.LogDebug("Querying payfhf for employee {EmpCode}, pay_freq={PayFreq}, {From:yyyy-MM-dd} to {To:yyyy-MM-dd}",
            empCode, payFreq, dateFrom, dateTo);

        // The parameter names are only labels; the SQL uses positional ? markers, so these four
        // values are added in the same order as the markers: employee, pay frequency, window
        // start, window end.
        var parameters = new DynamicParameters();
        parameters.Add("p1", empCode);
        parameters.Add("p2", payFreq);
        parameters.Add("p3", dateFrom);
        parameters.Add("p4", dateTo);

        // AsList materialises the rows so their count can be tested before deciding whether the
        // fallback query is needed. The inner join to Payicf drops any transaction whose item code
        // has no matching Payicf row, so such items never reach the payslip and do not count
        // towards that test.
        var result = (await connection.QueryAsync(sql, parameters)).AsList();

        // Any row at all for the month counts as an existing payroll; the fallback below runs only
        // when the month window returned nothing.
        if (result.Count > 0)
        {
            // Each dynamic row is read through RowReader by the underscore aliases set in the
            // SELECT list, so renaming an alias there means renaming it here too. Text columns are
            // trimmed before they are stored. The recon integer is cast straight to
            // ReconciliationType, and an integer with no named member still yields that raw value.
            var lines = result.Select(row =>
            {
                var r = new RowReader(row);
                return new PayslipLine
                {
                    ItemCode = r.Int("item_code"),
                    Description = r.Str("descrip").Trim(),
                    ReconciliationType = (ReconciliationType)r.Int("recon"),
                    PayslipSeq = r.Int("payslip_seq"),
                    Ref = r.Str("ref").Trim(),
                    AmountThisPeriod = r.Dec("amt_tp"),
                    YtdAmount = 0,
                    Remarks = r.Str("remarks").Trim(),
                    RunDate = r.NullableDate("run_date")
                };
            }).ToList();

            // Lines from payfhf carry a YtdAmount of zero because that query selects no
            // year-to-date column; the false flag marks that the monthly transactions were used.
            return (lines, false);
        }

        // Step 2: Fallback to payfdf — first payroll scenario
        var fallbackSql = $"""
            SELECT
                f.{"\"item-code\""}   AS {"item_code"},
                i.{"\"descrip\""}     AS {"descrip"},
                i.{"\"recon\""}       AS {"recon"},
                i.{"\"payslip-seq\""} AS {"payslip_seq"},
                f.{"\"ref\""}        AS {"ref"},
                f.{"\"amt-tp\""}      AS {"amt_tp"},
                f.{"\"ytd-amt\""}     AS {"ytd_amt"},
                f.{"\"remarks\""}     AS {"remarks"}
            FROM {TableMetadataExtensions.GetTableName<Payfdf>()} f
            JOIN {TableMetadataExtensions.GetTableName<Payicf>()} i
                ON i.{"\"item-code\""} = f.{"\"item-code\""}
            WHERE f.{"\"emp-code\""} = ?
              AND f.{"\"pay-freq\""} = ?
              AND f.{"\"amt-tp\""}  <> 0
            ORDER BY i.{"\"payslip-seq\""}
            """;

        // This path runs only when the monthly window was empty, and its query has no date filter
        // at all: it reads every payfdf row for the employee and pay frequency whose amt-tp is not
        // zero, so items with a zero current amount are left off.
        _logger.LogDebug("payfhf empty — falling back to payfdf for employee {EmpCode}", empCode);

        // Only two markers exist in the fallback query, employee then pay frequency, so only two
        // values are bound here, in that order.
        var fallbackParameters = new DynamicParameters();
        fallbackParameters.Add("p1", empCode);
        fallbackParameters.Add("p2", payFreq);

        // The rows are not counted here; if payfdf also has nothing, the method still returns an
        // empty list, with the first-payroll flag set to true.
        var fallbackResult = await connection.QueryAsync(fallbackSql, fallbackParameters);

        // Unlike the monthly path, YtdAmount is read from the ytd-amt column, and RunDate is left
        // null because payfdf rows have no run date column in this query.
        var firstPayLines = fallbackResult.Select(row =>
        {
            var r = new RowReader(row);
            return new PayslipLine
            {
                ItemCode = r.Int("item_code"),
                Description = r.Str("descrip").Trim(),
                ReconciliationType = (ReconciliationType)r.Int("recon"),
                PayslipSeq = r.Int("payslip_seq"),
                Ref = r.Str("ref").Trim(),
                AmountThisPeriod = r.Dec("amt_tp"),
                YtdAmount = r.Dec("ytd_amt"), // payfdf carries running YTD
                Remarks = r.Str("remarks").Trim(),
                RunDate = null
            };
        }).ToList();

        // The true flag lets callers tell these lines apart from monthly transactions, for example
        // to know that RunDate is absent and YtdAmount is filled.
        return (firstPayLines, true);
    }

    /// <inheritdoc />
    public async Task<List<Employee>> SearchEmployeesByPayrollSystemAsync(string? payrollSystem, bool includeLeavers = false, CancellationToken cancellationToken = default)
    {
        // The connection is chosen by the database holding Paypmf; every lookup table in the joins
        // is read through it.
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Paypmf>());

        // A null, empty or ZZ value in any letter case means all payroll systems, so no po-sys
        // filter is added; for example zz matches every system, while Z1 restricts the list to
        // po-sys Z1.
        var isWildcard = string.IsNullOrEmpty(payrollSystem) ||
                         payrollSystem.Equals("ZZ", StringComparison.OrdinalIgnoreCase);

        // Every lookup is a LEFT JOIN, so an employee with no matching department, bank, pay
        // point, type, disability or post row is still returned, and the matching description or
        // post columns are null. An employee is returned once for each post row sharing its
        // grad-nr. WHERE 1=1 lets each optional condition below be appended with AND whether or
        // not an earlier one was added.
        var sql = $"""
            SELECT
                p.{"\"emp-code\""} AS {"emp_code"},
                p.{"\"surname\""} AS {"surname"},
                p.{"\"first-names\""} AS {"first_names"},
                p.{"\"inits\""} AS {"inits"},
                p.{"\"em-title\""} AS {"em_title"},
                p.{"\"id-no\""} AS {"id_no"},
                p.{"\"tax-no\""} AS {"tax_no"},
                p.{"\"em-passport\""} AS {"em_passport"},
                p.{"\"leave-ind\""} AS {"leave_ind"},
                p.{"\"start-date\""} AS {"start_date"},
                p.{"\"leave-date\""} AS {"leave_date"},
                p.{"\"appoint-date\""} AS {"appoint_date"},
                p.{"\"incr-date\""} AS {"incr_date"},
                p.{"\"contract-end-date\""} AS {"contract_end_date"},
                p.{"\"po-sys\""} AS {"po_sys"},
                p.{"\"dept\""} AS {"dept"},
                p.{"\"grad-nr\""} AS {"grad_nr"},
                p.{"\"occupation\""} AS {"occupation"},
                p.{"\"sal-scale\""} AS {"sal_scale"},
                p.{"\"notch\""} AS {"notch"},
                p.{"\"etype\""} AS {"etype"},
                p.{"\"disable-code\""} AS {"disable_code"},
                p.{"\"birth-date\""} AS {"birth_date"},
                p.{"\"sex\""} AS {"sex"},
                p.{"\"mstatus\""} AS {"mstatus"},
                p.{"\"em-lang\""} AS {"em_lang"},
                p.{"\"pay-method\""} AS {"pay_method"},
                p.{"\"pay-freq\""} AS {"pay_freq"},
                p.{"\"pay-pt\""} AS {"pay_pt"},
                p.{"\"std-hrs-per\""} AS {"std_hrs_per"},
                p.{"\"bank-code\""} AS {"bank_code"},
                p.{"\"bank-acc\""} AS {"bank_acc"},
                p.{"\"acc-type\""} AS {"acc_type"},
                p.{"\"email\""} AS {"email"},
                p.{"\"cell\""} AS {"cell"},
                p.{"\"tel\""} AS {"tel"},
                p.{"\"addr1\""} AS {"addr1"},
                p.{"\"addr2\""} AS {"addr2"},
                p.{"\"addr3\""} AS {"addr3"},
                p.{"\"pcode\""} AS {"pcode"},
                d.{"\"descrip\""} AS dept_descrip,
                bnk.{"\"descrip\""} AS bank_descrip,
                ppt.{"\"descrip\""} AS paypoint_descrip,
                typ.{"\"et-descr\""} AS etype_descrip,
                dis.{"\"description\""} AS disability_descrip,
                post.{"\"grad-nr\""} AS post_grad_nr,
                post.{"\"occupation\""} AS post_occupation,
                post.{"\"scale\""} AS post_scale,
                post.{"\"dept\""} AS post_dept,
                post.{"\"major\""} AS post_major,
                post.{"\"function\""} AS post_function,
                post.{"\"po-vacant\""} AS post_vacant,
                post.{"\"po-frozen\""} AS post_frozen,
                post.{"\"po-sys\""} AS post_po_sys,
                post.{"\"po-hours\""} AS post_hours,
                post.{"\"workdays\""} AS post_workdays
            FROM {TableMetadataExtensions.GetTableName<Paypmf>()} p
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paydpt>()} d
                ON p.{"\"dept\""} = d.{"\"code\""}
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paybnk>()} bnk
                ON p.{"\"bank-code\""} = bnk.{"\"code\""}
            LEFT JOIN {TableMetadataExtensions.GetTableName<Payppt>()} ppt
                ON p.{"\"pay-pt\""} = ppt.{"\"code\""}
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paytyp>()} typ
                ON p.{"\"etype\""} = typ.{"\"etype\""}
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paydis>()} dis
                ON p.{"\"disable-code\""} = dis.{"\"code\""}
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paypost>()} post
                ON p.{"\"grad-nr\""} = post.{"\"grad-nr\""}
            WHERE 1=1
            """;

        // The po-sys marker is added only when a specific system was given, which is why the
        // parameter object below is empty in the wildcard case.
        if (!isWildcard)
        {
            sql += "\n  AND p.\"po-sys\" = ?";
        }

        // By default only rows with leave-ind equal to 0 are returned; passing includeLeavers
        // drops this condition so people with any other leave-ind value appear as well.
        if (!includeLeavers)
        {
            sql += "\n  AND p.\"leave-ind\" = 0";
        }

        // ORDER BY must come after every appended condition, so it is added last; ordering by
        // emp-code gives a stable order across calls.
        sql += "\nORDER BY p.\"emp-code\"";

        _logger.LogDebug(
            "Searching employees by payroll system: {PayrollSystem}, includeLeavers: {IncludeLeavers}",
            payrollSystem, includeLeavers);

        // The anonymous object must hold exactly one value per ? marker: none when no po-sys
        // condition was appended, one when it was.
        var results = await connection.QueryAsync(sql, isWildcard
            ? new { }
            : new { p1 = payrollSystem });

        // Every row passes through MapToEmployee, which reads the aliases defined in the shared
        // SELECT list; an empty result gives an empty list.
        return results.Select(MapToEmployee).ToList();
    }

    /// <inheritdoc />
    public async Task<List<Employee>> GetEmployeesByDepartmentAsync(int departmentCode, string? payrollSystem = null, bool includeLeavers = false, CancellationToken cancellationToken = default)
    {
        // This method uses the same column list and lookup joins as the payroll-system search, but
        // the department filter is always present and comes first.
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Paypmf>());

        // The same wildcard rule applies: null, empty or ZZ in any letter case leaves po-sys
        // unfiltered.
        var isWildcard = string.IsNullOrEmpty(payrollSystem) ||
                         payrollSystem.Equals("ZZ", StringComparison.OrdinalIgnoreCase);

        // The dept marker is the first ? in the text, so the department code is always bound
        // first; the optional po-sys marker appended below becomes the second.
        var sql = $"""
            SELECT
                p.{"\"emp-code\""} AS {"emp_code"},
                p.{"\"surname\""} AS {"surname"},
                p.{"\"first-names\""} AS {"first_names"},
                p.{"\"inits\""} AS {"inits"},
                p.{"\"em-title\""} AS {"em_title"},
                p.{"\"id-no\""} AS {"id_no"},
                p.{"\"tax-no\""} AS {"tax_no"},
                p.{"\"em-passport\""} AS {"em_passport"},
                p.{"\"leave-ind\""} AS {"leave_ind"},
                p.{"\"start-date\""} AS {"start_date"},
                p.{"\"leave-date\""} AS {"leave_date"},
                p.{"\"appoint-date\""} AS {"appoint_date"},
                p.{"\"incr-date\""} AS {"incr_date"},
                p.{"\"contract-end-date\""} AS {"contract_end_date"},
                p.{"\"po-sys\""} AS {"po_sys"},
                p.{"\"dept\""} AS {"dept"},
                p.{"\"grad-nr\""} AS {"grad_nr"},
                p.{"\"occupation\""} AS {"occupation"},
                p.{"\"sal-scale\""} AS {"sal_scale"},
                p.{"\"notch\""} AS {"notch"},
                p.{"\"etype\""} AS {"etype"},
                p.{"\"disable-code\""} AS {"disable_code"},
                p.{"\"birth-date\""} AS {"birth_date"},
                p.{"\"sex\""} AS {"sex"},
                p.{"\"mstatus\""} AS {"mstatus"},
                p.{"\"em-lang\""} AS {"em_lang"},
                p.{"\"pay-method\""} AS {"pay_method"},
                p.{"\"pay-freq\""} AS {"pay_freq"},
                p.{"\"pay-pt\""} AS {"pay_pt"},
                p.{"\"std-hrs-per\""} AS {"std_hrs_per"},
                p.{"\"bank-code\""} AS {"bank_code"},
                p.{"\"bank-acc\""} AS {"bank_acc"},
                p.{"\"acc-type\""} AS {"acc_type"},
                p.{"\"email\""} AS {"email"},
                p.{"\"cell\""} AS {"cell"},
                p.{"\"tel\""} AS {"tel"},
                p.{"\"addr1\""} AS {"addr1"},
                p.{"\"addr2\""} AS {"addr2"},
                p.{"\"addr3\""} AS {"addr3"},
                p.{"\"pcode\""} AS {"pcode"},
                d.{"\"descrip\""} AS dept_descrip,
                bnk.{"\"descrip\""} AS bank_descrip,
                ppt.{"\"descrip\""} AS paypoint_descrip,
                typ.{"\"et-descr\""} AS etype_descrip,
                dis.{"\"description\""} AS disability_descrip,
                post.{"\"grad-nr\""} AS post_grad_nr,
                post.{"\"occupation\""} AS post_occupation,
                post.{"\"scale\""} AS post_scale,
                post.{"\"dept\""} AS post_dept,
                post.{"\"major\""} AS post_major,
                post.{"\"function\""} AS post_function,
                post.{"\"po-vacant\""} AS post_vacant,
                post.{"\"po-frozen\""} AS post_frozen,
                post.{"\"po-sys\""} AS post_po_sys,
                post.{"\"po-hours\""} AS post_hours,
                post.{"\"workdays\""} AS post_workdays
            FROM {TableMetadataExtensions.GetTableName<Paypmf>()} p
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paydpt>()} d
                ON p.{"\"dept\""} = d.{"\"code\""}
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paybnk>()} bnk
                ON p.{"\"bank-code\""} = bnk.{"\"code\""}
            LEFT JOIN {TableMetadataExtensions.GetTableName<Payppt>()} ppt
                ON p.{"\"pay-pt\""} = ppt.{"\"code\""}
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paytyp>()} typ
                ON p.{"\"etype\""} = typ.{"\"etype\""}
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paydis>()} dis
                ON p.{"\"disable-code\""} = dis.{"\"code\""}
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paypost>()} post
                ON p.{"\"grad-nr\""} = post.{"\"grad-nr\""}
            WHERE p.{"\"dept\""} = ?
            """;

        // Appending this condition adds a second marker, which is why the parameter object gains
        // p2 only when the system is not a wildcard.
        if (!isWildcard)
        {
            sql += "\n  AND p.\"po-sys\" = ?";
        }

        if (!includeLeavers)
        {
            sql += "\n  AND p.\"leave-ind\" = 0";
        }

        // Sorting is appended after all conditions so the SQL stays valid whichever optional
        // clauses were added.
        sql += "\nORDER BY p.\"emp-code\"";

        _logger.LogDebug(
            "Getting employees by department: {DepartmentCode}, payrollSystem: {PayrollSystem}, includeLeavers: {IncludeLeavers}",
            departmentCode, payrollSystem, includeLeavers);

        // Values follow the marker order: department code first, then the payroll system when one
        // was given. For example, department 12 with system ZZ binds only 12, while department 12
        // with system A1 binds 12 and then A1.
        var results = await connection.QueryAsync(sql, isWildcard
            ? new { p1 = departmentCode }
            : new { p1 = departmentCode, p2 = payrollSystem });

        return results.Select(MapToEmployee).ToList();
    }

    #region Streaming Methods

    /// <inheritdoc />
    public async IAsyncEnumerable<Employee> StreamEmployeesAsync(
        bool activeOnly,
        [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        // The using declaration inside an async iterator keeps the connection open across every
        // yield and disposes it only when enumeration completes, throws or the enumerator is
        // disposed early.
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Paypmf>());

        // There is no WHERE 1=1 here; activeOnly either inserts the only WHERE clause, keeping
        // rows with leave-ind equal to 0, or inserts an empty string so every employee is read.
        // ORDER BY follows the inserted text, so the clause order stays valid in both cases.
        var sql = $"""
            SELECT
                p.{"\"emp-code\""} AS {"emp_code"},
                p.{"\"surname\""} AS {"surname"},
                p.{"\"first-names\""} AS {"first_names"},
                p.{"\"inits\""} AS {"inits"},
                p.{"\"em-title\""} AS {"em_title"},
                p.{"\"id-no\""} AS {"id_no"},
                p.{"\"tax-no\""} AS {"tax_no"},
                p.{"\"em-passport\""} AS {"em_passport"},
                p.{"\"leave-ind\""} AS {"leave_ind"},
                p.{"\"start-date\""} AS {"start_date"},
                p.{"\"leave-date\""} AS {"leave_date"},
                p.{"\"appoint-date\""} AS {"appoint_date"},
                p.{"\"incr-date\""} AS {"incr_date"},
                p.{"\"contract-end-date\""} AS {"contract_end_date"},
                p.{"\"po-sys\""} AS {"po_sys"},
                p.{"\"dept\""} AS {"dept"},
                p.{"\"grad-nr\""} AS {"grad_nr"},
                p.{"\"occupation\""} AS {"occupation"},
                p.{"\"sal-scale\""} AS {"sal_scale"},
                p.{"\"notch\""} AS {"notch"},
                p.{"\"etype\""} AS {"etype"},
                p.{"\"disable-code\""} AS {"disable_code"},
                p.{"\"birth-date\""} AS {"birth_date"},
                p.{"\"sex\""} AS {"sex"},
                p.{"\"mstatus\""} AS {"mstatus"},
                p.{"\"em-lang\""} AS {"em_lang"},
                p.{"\"pay-method\""} AS {"pay_method"},
                p.{"\"pay-freq\""} AS {"pay_freq"},
                p.{"\"pay-pt\""} AS {"pay_pt"},
                p.{"\"std-hrs-per\""} AS {"std_hrs_per"},
                p.{"\"bank-code\""} AS {"bank_code"},
                p.{"\"bank-acc\""} AS {"bank_acc"},
                p.{"\"acc-type\""} AS {"acc_type"},
                p.{"\"email\""} AS {"email"},
                p.{"\"cell\""} AS {"cell"},
                p.{"\"tel\""} AS {"tel"},
                p.{"\"addr1\""} AS {"addr1"},
                p.{"\"addr2\""} AS {"addr2"},
                p.{"\"addr3\""} AS {"addr3"},
                p.{"\"pcode\""} AS {"pcode"},
                d.{"\"descrip\""} AS dept_descrip,
                bnk.{"\"descrip\""} AS bank_descrip,
                ppt.{"\"descrip\""} AS paypoint_descrip,
                typ.{"\"et-descr\""} AS etype_descrip,
                dis.{"\"description\""} AS disability_descrip,
                post.{"\"grad-nr\""} AS post_grad_nr,
                post.{"\"occupation\""} AS post_occupation,
                post.{"\"scale\""} AS post_scale,
                post.{"\"dept\""} AS post_dept,
                post.{"\"major\""} AS post_major,
                post.{"\"function\""} AS post_function,
                post.{"\"po-vacant\""} AS post_vacant,
                post.{"\"po-frozen\""} AS post_frozen,
                post.{"\"po-sys\""} AS post_po_sys,
                post.{"\"po-hours\""} AS post_hours,
                post.{"\"workdays\""} AS post_workdays
            FROM {TableMetadataExtensions.GetTableName<Paypmf>()} p
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paydpt>()} d
                ON p.{"\"dept\""} = d.{"\"code\""}
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paybnk>()} bnk
                ON p.{"\"bank-code\""} = bnk.{"\"code\""}
            LEFT JOIN {TableMetadataExtensions.GetTableName<Payppt>()} ppt
                ON p.{"\"pay-pt\""} = ppt.{"\"code\""}
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paytyp>()} typ
                ON p.{"\"etype\""} = typ.{"\"etype\""}
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paydis>()} dis
                ON p.{"\"disable-code\""} = dis.{"\"code\""}
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paypost>()} post
                ON p.{"\"grad-nr\""} = post.{"\"grad-nr\""}
            {(activeOnly ? "WHERE p.\"leave-ind\" = 0" : "")}
            ORDER BY p.{"\"emp-code\""}
            """;

        // No ? markers exist in this query, so an empty parameter object is passed. The
        // cancellation token, which may also arrive through WithCancellation because of
        // EnumeratorCancellation, is handed to StreamAsync, and each mapped row is yielded as soon
        // as it is produced rather than after the whole result is read.
        await foreach (var employee in connection.StreamAsync(sql, new { }, MapToEmployee, cancellationToken))
        {
            yield return employee;
        }
    }

    /// <inheritdoc />
    public async IAsyncEnumerable<Employee> StreamEmployeesByDepartmentAsync(
        int departmentCode,
        bool activeOnly,
        [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        // As with the other streams, this connection stays open for the life of the enumeration,
        // so a caller that stops early should dispose the enumerator to release it.
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Paypmf>());

        // The department marker sits in a fixed WHERE clause, so the optional active filter is
        // inserted as an AND condition after it rather than as its own WHERE.
        var sql = $"""
            SELECT
                p.{"\"emp-code\""} AS {"emp_code"},
                p.{"\"surname\""} AS {"surname"},
                p.{"\"first-names\""} AS {"first_names"},
                p.{"\"inits\""} AS {"inits"},
                p.{"\"em-title\""} AS {"em_title"},
                p.{"\"id-no\""} AS {"id_no"},
                p.{"\"tax-no\""} AS {"tax_no"},
                p.{"\"em-passport\""} AS {"em_passport"},
                p.{"\"leave-ind\""} AS {"leave_ind"},
                p.{"\"start-date\""} AS {"start_date"},
                p.{"\"leave-date\""} AS {"leave_date"},
                p.{"\"appoint-date\""} AS {"appoint_date"},
                p.{"\"incr-date\""} AS {"incr_date"},
                p.{"\"contract-end-date\""} AS {"contract_end_date"},
                p.{"\"po-sys\""} AS {"po_sys"},
                p.{"\"dept\""} AS {"dept"},
                p.{"\"grad-nr\""} AS {"grad_nr"},
                p.{"\"occupation\""} AS {"occupation"},
                p.{"\"sal-scale\""} AS {"sal_scale"},
                p.{"\"notch\""} AS {"notch"},
                p.{"\"etype\""} AS {"etype"},
                p.{"\"disable-code\""} AS {"disable_code"},
                p.{"\"birth-date\""} AS {"birth_date"},
                p.{"\"sex\""} AS {"sex"},
                p.{"\"mstatus\""} AS {"mstatus"},
                p.{"\"em-lang\""} AS {"em_lang"},
                p.{"\"pay-method\""} AS {"pay_method"},
                p.{"\"pay-freq\""} AS {"pay_freq"},
                p.{"\"pay-pt\""} AS {"pay_pt"},
                p.{"\"std-hrs-per\""} AS {"std_hrs_per"},
                p.{"\"bank-code\""} AS {"bank_code"},
                p.{"\"bank-acc\""} AS {"bank_acc"},
                p.{"\"acc-type\""} AS {"acc_type"},
                p.{"\"email\""} AS {"email"},
                p.{"\"cell\""} AS {"cell"},
                p.{"\"tel\""} AS {"tel"},
                p.{"\"addr1\""} AS {"addr1"},
                p.{"\"addr2\""} AS {"addr2"},
                p.{"\"addr3\""} AS {"addr3"},
                p.{"\"pcode\""} AS {"pcode"},
                d.{"\"descrip\""} AS dept_descrip,
                bnk.{"\"descrip\""} AS bank_descrip,
                ppt.{"\"descrip\""} AS paypoint_descrip,
                typ.{"\"et-descr\""} AS etype_descrip,
                dis.{"\"description\""} AS disability_descrip,
                post.{"\"grad-nr\""} AS post_grad_nr,
                post.{"\"occupation\""} AS post_occupation,
                post.{"\"scale\""} AS post_scale,
                post.{"\"dept\""} AS post_dept,
                post.{"\"major\""} AS post_major,
                post.{"\"function\""} AS post_function,
                post.{"\"po-vacant\""} AS post_vacant,
                post.{"\"po-frozen\""} AS post_frozen,
                post.{"\"po-sys\""} AS post_po_sys,
                post.{"\"po-hours\""} AS post_hours,
                post.{"\"workdays\""} AS post_workdays
            FROM {TableMetadataExtensions.GetTableName<Paypmf>()} p
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paydpt>()} d
                ON p.{"\"dept\""} = d.{"\"code\""}
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paybnk>()} bnk
                ON p.{"\"bank-code\""} = bnk.{"\"code\""}
            LEFT JOIN {TableMetadataExtensions.GetTableName<Payppt>()} ppt
                ON p.{"\"pay-pt\""} = ppt.{"\"code\""}
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paytyp>()} typ
                ON p.{"\"etype\""} = typ.{"\"etype\""}
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paydis>()} dis
                ON p.{"\"disable-code\""} = dis.{"\"code\""}
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paypost>()} post
                ON p.{"\"grad-nr\""} = post.{"\"grad-nr\""}
            WHERE p.{"\"dept\""} = ?
            {(activeOnly ? "AND p.\"leave-ind\" = 0" : "")}
            ORDER BY p.{"\"emp-code\""}
            """;

        // Only one ? marker exists whether or not activeOnly added its condition, because the
        // leave-ind test uses a literal 0; the department code is therefore the single bound
        // value.
        await foreach (var employee in connection.StreamAsync(sql, new { p1 = departmentCode }, MapToEmployee, cancellationToken))
        {
            yield return employee;
        }
    }

    /// <inheritdoc />
    public async IAsyncEnumerable<Employee> StreamEmployeesByMajorCodeAsync(
        string majorCode,
        bool activeOnly,
        [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        // The major code is filtered on the post table, so this stream depends on each employee's
        // post row rather than on any column of Paypmf itself.
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Paypmf>());

        // Post is joined with INNER JOIN here, so employees whose grad-nr has no post row are
        // excluded, which the filter on post.major would exclude anyway. The other lookups stay
        // LEFT JOINs so missing descriptions do not drop an employee, and activeOnly appends an
        // AND condition after the major filter.
        var sql = $"""
            SELECT
                p.{"\"emp-code\""} AS {"emp_code"},
                p.{"\"surname\""} AS {"surname"},
                p.{"\"first-names\""} AS {"first_names"},
                p.{"\"inits\""} AS {"inits"},
                p.{"\"em-title\""} AS {"em_title"},
                p.{"\"id-no\""} AS {"id_no"},
                p.{"\"tax-no\""} AS {"tax_no"},
                p.{"\"em-passport\""} AS {"em_passport"},
                p.{"\"leave-ind\""} AS {"leave_ind"},
                p.{"\"start-date\""} AS {"start_date"},
                p.{"\"leave-date\""} AS {"leave_date"},
                p.{"\"appoint-date\""} AS {"appoint_date"},
                p.{"\"incr-date\""} AS {"incr_date"},
                p.{"\"contract-end-date\""} AS {"contract_end_date"},
                p.{"\"po-sys\""} AS {"po_sys"},
                p.{"\"dept\""} AS {"dept"},
                p.{"\"grad-nr\""} AS {"grad_nr"},
                p.{"\"occupation\""} AS {"occupation"},
                p.{"\"sal-scale\""} AS {"sal_scale"},
                p.{"\"notch\""} AS {"notch"},
                p.{"\"etype\""} AS {"etype"},
                p.{"\"disable-code\""} AS {"disable_code"},
                p.{"\"birth-date\""} AS {"birth_date"},
                p.{"\"sex\""} AS {"sex"},
                p.{"\"mstatus\""} AS {"mstatus"},
                p.{"\"em-lang\""} AS {"em_lang"},
                p.{"\"pay-method\""} AS {"pay_method"},
                p.{"\"pay-freq\""} AS {"pay_freq"},
                p.{"\"pay-pt\""} AS {"pay_pt"},
                p.{"\"std-hrs-per\""} AS {"std_hrs_per"},
                p.{"\"bank-code\""} AS {"bank_code"},
                p.{"\"bank-acc\""} AS {"bank_acc"},
                p.{"\"acc-type\""} AS {"acc_type"},
                p.{"\"email\""} AS {"email"},
                p.{"\"cell\""} AS {"cell"},
                p.{"\"tel\""} AS {"tel"},
                p.{"\"addr1\""} AS {"addr1"},
                p.{"\"addr2\""} AS {"addr2"},
                p.{"\"addr3\""} AS {"addr3"},
                p.{"\"pcode\""} AS {"pcode"},
                d.{"\"descrip\""} AS dept_descrip,
                bnk.{"\"descrip\""} AS bank_descrip,
                ppt.{"\"descrip\""} AS paypoint_descrip,
                typ.{"\"et-descr\""} AS etype_descrip,
                dis.{"\"description\""} AS disability_descrip,
                post.{"\"grad-nr\""} AS post_grad_nr,
                post.{"\"occupation\""} AS post_occupation,
                post.{"\"scale\""} AS post_scale,
                post.{"\"dept\""} AS post_dept,
                post.{"\"major\""} AS post_major,
                post.{"\"function\""} AS post_function,
                post.{"\"po-vacant\""} AS post_vacant,
                post.{"\"po-frozen\""} AS post_frozen,
                post.{"\"po-sys\""} AS post_po_sys,
                post.{"\"po-hours\""} AS post_hours,
                post.{"\"workdays\""} AS post_workdays
            FROM {TableMetadataExtensions.GetTableName<Paypmf>()} p
            INNER JOIN {TableMetadataExtensions.GetTableName<Paypost>()} post
                ON p.{"\"grad-nr\""} = post.{"\"grad-nr\""}
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paydpt>()} d
                ON p.{"\"dept\""} = d.{"\"code\""}
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paybnk>()} bnk
                ON p.{"\"bank-code\""} = bnk.{"\"code\""}
            LEFT JOIN {TableMetadataExtensions.GetTableName<Payppt>()} ppt
                ON p.{"\"pay-pt\""} = ppt.{"\"code\""}
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paytyp>()} typ
                ON p.{"\"etype\""} = typ.{"\"etype\""}
            LEFT JOIN {TableMetadataExtensions.GetTableName<Paydis>()} dis
                ON p.{"\"disable-code\""} = dis.{"\"code\""}
            WHERE post.{"\"major\""} = ?
            {(activeOnly ? "AND p.\"leave-ind\" = 0" : "")}
            ORDER BY p.{"\"emp-code\""}
            """;

        // The major code is the only bound value; rows are mapped with the same MapToEmployee used
        // by the other employee methods, so every employee query must keep the same column
        // aliases.
        await foreach (var employee in connection.StreamAsync(sql, new { p1 = majorCode }, MapToEmployee, cancellationToken))
        {
            yield return employee;
        }
    }

    #endregion Streaming Methods

    /// <inheritdoc />
    public async Task<Department?> GetDepartmentAsync(int departmentCode, CancellationToken cancellationToken = default)
    {
        // The connection is chosen by the database holding Paydpt, and the query reads only the
        // code, description and gl-prefix columns.
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Paydpt>());

        var sql = $"""
            SELECT
                {"\"code\""} AS {"code"},
                {"\"descrip\""} AS {"descrip"},
                {"\"gl-prefix\""} AS {"gl_prefix"}
            FROM {TableMetadataExtensions.GetTableName<Paydpt>()}
            WHERE {"\"code\""} = ?
            """;

        _logger.LogDebug("Getting department: {DepartmentCode}", departmentCode);

        // Dapper's QuerySingleOrDefaultAsync gives null when no department has the code and throws
        // if more than one row matches, so duplicate codes surface as an exception rather than an
        // arbitrary pick.
        var result = await connection.QuerySingleOrDefaultAsync<Paydpt?>(sql, new { p1 = departmentCode });

        // A missing department is returned as null to the caller instead of an empty Department.
        return result is not null ? MapToDepartment(result) : null;
    }

    /// <inheritdoc />
    public async Task<List<Department>> GetDepartmentsAsync(CancellationToken cancellationToken = default)
    {
        // All departments are read in one query through the same Paydpt database connection used
        // by the single-department lookup.
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Paydpt>());

        var sql = $"""
            SELECT
                {"\"code\""} AS {"code"},
                {"\"descrip\""} AS {"descrip"},
                {"\"gl-prefix\""} AS {"gl_prefix"}
            FROM {TableMetadataExtensions.GetTableName<Paydpt>()}
            ORDER BY {"\"code\""}
            """;

        _logger.LogDebug("Getting all departments");

        // Rows are ordered by code in the SQL, and MapToDepartment is applied to each in that
        // order; an empty table yields an empty list rather than null.
        var results = await connection.QueryAsync<Paydpt>(sql);

        return results.Select(MapToDepartment).ToList();
    }
}
