/*
 * Reads pay posts and per-employee standard pay amounts and maps them into domain objects. Each
 * method asks the connection manager for a connection to the database that holds the entity being
 * read, builds a SQL string from table metadata, runs it through Dapper as dynamic rows, and maps
 * each row. The connection is disposed in a finally block, so it is released even when the query
 * or the mapping throws. The post queries share one column list and the join to the function
 * table, and differ only in their WHERE clause.
 */
using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Entities.Hrs;
using Telvonex.Dalrofen.Shared.Metadata;
using Dapper;
using Microsoft.Extensions.Logging;
using System.Data;

namespace Telvonex.Dalrofen.Modules.HumanResources.Persistence;

/// <summary>
/// Repository for Human Resources data operations using Dapper.
/// Routes queries to the correct database using ConnectionManager.
/// </summary>
internal partial class HumanResourcesRepository : IHumanResourcesRepository
{
    #region Post Methods

    /// <summary>
    /// Returns the post whose grade number matches, or null when no row matches.
    /// </summary>
    public async Task<Post?> GetPostAsync(string gradeNumber, CancellationToken cancellationToken = default)
    {
        var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Paypost>());

        try
        {
            // The source columns contain hyphens, so they are double-quoted. Each is aliased to an
            // underscore name so the dynamic row exposes keys the mapper can look up. The LEFT
            // JOIN keeps a post even when its function code has no row in the function table;
            // func_descr is then null.
            var sql = $@"SELECT
    p.{"\"grad-nr\""} AS {"grad_nr"},
    p.{"\"occupation\""} AS {"occupation"},
    p.{"\"scale\""} AS {"scale"},
    p.{"\"dept\""} AS {"dept"},
    p.{"\"major\""} AS {"major"},
    p.{"\"function\""} AS {"function"},
    p.{"\"po-vacant\""} AS {"po_vacant"},
    p.{"\"po-frozen\""} AS {"po_frozen"},
    p.{"\"po-sys\""} AS {"po_sys"},
    p.{"\"po-hours\""} AS {"po_hours"},
    p.{"\"workdays\""} AS {"workdays"},
    f.{"\"func-descr\""} AS {"func_descr"}
FROM {TableMetadataExtensions.GetTableName<Paypost>()} p
LEFT JOIN {TableMetadataExtensions.GetTableName<Payfunc>()} f
    ON p.{"\"function\""} = f.{"\"function\""}
WHERE p.{"\"grad-nr\""} = ?";

            _logger.LogDebug("Getting post by grade number: {GradeNumber}", gradeNumber);

            var result = await connection.QuerySingleOrDefaultAsync<dynamic>(sql, new { GradeNumber = gradeNumber });
            // QuerySingleOrDefaultAsync yields null for zero rows and throws if more than one row
            // shares the grade number.
            return result != null ? MapToPostWithFunction(result) : null;
        }
        finally
        {
            connection.Dispose();
        }
    }

    public async Task<List<Post>> GetPostsAsync(string? payrollSystem = null, CancellationToken cancellationToken = default)
    {
        var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Paypost>());

        try
        {
            // Null, empty, or "ZZ" in any letter case means no payroll-system filter. For example,
            // "zz" returns every post, while "AB" adds the po-sys condition.
            var filterByPayrollSystem = !string.IsNullOrEmpty(payrollSystem) && !string.Equals(payrollSystem, "ZZ", StringComparison.OrdinalIgnoreCase);

            // WHERE 1=1 gives the optional condition below an existing clause to attach to with
            // AND.
            var sql = $@"SELECT
    p.{"\"grad-nr\""} AS {"grad_nr"},
    p.{"\"occupation\""} AS {"occupation"},
    p.{"\"scale\""} AS {"scale"},
    p.{"\"dept\""} AS {"dept"},
    p.{"\"major\""} AS {"major"},
    p.{"\"function\""} AS {"function"},
    p.{"\"po-vacant\""} AS {"po_vacant"},
    p.{"\"po-frozen\""} AS {"po_frozen"},
    p.{"\"po-sys\""} AS {"po_sys"},
    p.{"\"po-hours\""} AS {"po_hours"},
    p.{"\"workdays\""} AS {"workdays"},
    f.{"\"func-descr\""} AS {"func_descr"}
FROM {TableMetadataExtensions.GetTableName<Paypost>()} p
LEFT JOIN {TableMetadataExtensions.GetTableName<Payfunc>()} f
    ON p.{"\"function\""} = f.{"\"function\""}
WHERE 1=1";

            if (filterByPayrollSystem)
            {
                // The single positional placeholder is bound from the one property of the
                // parameter object built below.
                sql += @"
  AND p.""po-sys"" = ?";
            }

            // The ORDER BY is appended last so it follows any optional filter.
            sql += @"
ORDER BY p.""grad-nr""";

            _logger.LogDebug("Getting posts, payrollSystem: {PayrollSystem}", payrollSystem ?? "ALL");

            // The parameter object carries a value only when the placeholder was added, so the
            // placeholders and the values always agree.
            object parameters = filterByPayrollSystem ? new { PayrollSystem = payrollSystem } : new { };
            var result = await connection.QueryAsync<dynamic>(sql, parameters);

            // Every row, including one with no function description, goes through the same mapper
            // as the single-post lookup.
            return result.Select(MapToPostWithFunction).ToList();
        }
        finally
        {
            connection.Dispose();
        }
    }

    /// <summary>
    /// Same as GetPostsAsync, but it keeps only rows whose po-vacant column equals 1, and it uses
    /// the same "ZZ" and empty-value rule for the payroll filter.
    /// </summary>
    public async Task<List<Post>> GetVacantPostsAsync(string? payrollSystem = null, CancellationToken cancellationToken = default)
    {
        var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Paypost>());

        try
        {
            var filterByPayrollSystem = !string.IsNullOrEmpty(payrollSystem) && !string.Equals(payrollSystem, "ZZ", StringComparison.OrdinalIgnoreCase);

            var sql = $@"SELECT
    p.{"\"grad-nr\""} AS {"grad_nr"},
    p.{"\"occupation\""} AS {"occupation"},
    p.{"\"scale\""} AS {"scale"},
    p.{"\"dept\""} AS {"dept"},
    p.{"\"major\""} AS {"major"},
    p.{"\"function\""} AS {"function"},
    p.{"\"po-vacant\""} AS {"po_vacant"},
    p.{"\"po-frozen\""} AS {"po_frozen"},
    p.{"\"po-sys\""} AS {"po_sys"},
    p.{"\"po-hours\""} AS {"po_hours"},
    p.{"\"workdays\""} AS {"workdays"},
    f.{"\"func-descr\""} AS {"func_descr"}
FROM {TableMetadataExtensions.GetTableName<Paypost>()} p
LEFT JOIN {TableMetadataExtensions.GetTableName<Payfunc>()} f
    ON p.{"\"function\""} = f.{"\"function\""}
WHERE p.{"\"po-vacant\""} = 1";

            if (filterByPayrollSystem)
            {
                sql += @"
  AND p.""po-sys"" = ?";
            }

            sql += @"
ORDER BY p.""grad-nr""";

            _logger.LogDebug("Getting vacant posts, payrollSystem: {PayrollSystem}", payrollSystem ?? "ALL");

            object parameters = filterByPayrollSystem ? new { PayrollSystem = payrollSystem } : new { };
            var result = await connection.QueryAsync<dynamic>(sql, parameters);

            return result.Select(MapToPostWithFunction).ToList();
        }
        finally
        {
            connection.Dispose();
        }
    }

    #endregion Post Methods

    #region Standard Amounts

    /// <summary>
    /// Returns an employee's standard pay items for one pay frequency, ordered by item code and
    /// then ref.
    /// </summary>
    public async Task<List<StandardAmount>> GetStandardAmountsAsync(int empCode, string payFreq, CancellationToken cancellationToken = default)
    {
        // The connection is chosen by the database of the standard-amount table. The item table is
        // joined in the same query.
        var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Payfdf>());

        try
        {
            // This is an inner JOIN, so a standard amount whose item code has no row in the item
            // table is left out of the result.
            var sql = $@"SELECT
    f.{"\"emp-code\""}   AS {"emp_code"},
    f.{"\"pay-freq\""}   AS {"pay_freq"},
    f.{"\"item-code\""}  AS {"item_code"},
    f.{"\"ref\""}       AS {"ref"},
    f.{"\"std-amt\""}    AS {"std_amt"},
    f.{"\"ntt\""}        AS {"ntt"},
    f.{"\"ntp\""}        AS {"ntp"},
    f.{"\"gl-acc\""}     AS {"gl_acc"},
    i.{"\"descrip\""}    AS item_descrip
FROM {TableMetadataExtensions.GetTableName<Payfdf>()} f
JOIN {TableMetadataExtensions.GetTableName<Payicf>()} i
    ON i.{"\"item-code\""} = f.{"\"item-code\""}
WHERE f.{"\"emp-code\""} = ?
  AND f.{"\"pay-freq\""} = ?
ORDER BY f.{"\"item-code\""}, f.{"\"ref\""}";

            _logger.LogDebug("Getting standard amounts for employee {EmpCode}, pay_freq={PayFreq}", empCode, payFreq);

            // The two placeholders are positional, so the values are added in the same order as
            // the WHERE conditions: employee code first, then pay frequency.
            var parameters = new DynamicParameters();
            parameters.Add("p1", empCode);
            parameters.Add("p2", payFreq);

            var rows = await connection.QueryAsync<dynamic>(sql, parameters);
            return rows.Select(row =>
            {
                // String fields are trimmed after they are read, so surrounding spaces stored in
                // the columns do not reach the StandardAmount values.
                var r   = new RowReader(row);
                return new StandardAmount
                {
                    EmpCode        = r.Int("emp_code"),
                    PayFrequency   = r.Str("pay_freq").Trim(),
                    ItemCode       = r.Int("item_code"),
                    Ref            = r.Str("ref").Trim(),
                    StdAmt         = r.Dec("std_amt"),
                    TimesTemporary = r.Int("ntt"),
                    TimesPermanent = r.Int("ntp"),
                    GlAccount      = r.Str("gl_acc").Trim(),
                    ItemDescription = r.Str("item_descrip").Trim(),
                };
            }).ToList();
        }
        finally
        {
            // The connection is disposed here even if RowReader or the mapping throws partway
            // through the list.
            connection.Dispose();
        }
    }

    #endregion Standard Amounts
}
