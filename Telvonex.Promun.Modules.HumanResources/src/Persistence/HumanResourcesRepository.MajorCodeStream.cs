/*
 * Streams employees whose grade number matches a non-vacant post under a given major code, ordered
 * by employee code. The department description is added through a left join, so an employee
 * without a matching department still appears. Rows are read unbuffered and passed to
 * MapToEmployee one at a time. As a result, the connection stays open until the caller finishes or
 * stops enumerating.
 */
using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;
using Telvonex.Dalrofen.Shared.Entities.Hrs;
using Telvonex.Dalrofen.Shared.Metadata;
using Dapper;
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;

namespace Telvonex.Dalrofen.Modules.HumanResources.Persistence;

internal partial class HumanResourcesRepository : IHumanResourcesRepository
{
    /// <inheritdoc/>
    public async IAsyncEnumerable<Employee> GetEmployeesByMajorCodeAsync(
        string majorCode, 
        bool activeOnly, 
        [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        // The connection targets the database named for the Paypmf table, and the using
        // declaration disposes it when enumeration ends, including on early break or cancellation.
        using var dbConn = (System.Data.Common.DbConnection)await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Paypmf>());

        // Hyphenated column names are quoted and aliased to underscore names for mapping. Because
        // of the inner join, an employee whose grade number matches several non-vacant posts under
        // the major is returned once per post. The single ? is filled from the parameter object
        // passed below.
        var sql = $@"SELECT
    p.""emp-code"" AS emp_code,
    p.""surname"" AS surname,
    p.""first-names"" AS first_names,
    p.""inits"" AS inits,
    p.""em-title"" AS em_title,
    p.""id-no"" AS id_no,
    p.""tax-no"" AS tax_no,
    p.""em-passport"" AS em_passport,
    p.""leave-ind"" AS leave_ind,
    p.""start-date"" AS start_date,
    p.""leave-date"" AS leave_date,
    p.""appoint-date"" AS appoint_date,
    p.""incr-date"" AS incr_date,
    p.""contract-end-date"" AS contract_end_date,
    p.""po-sys"" AS po_sys,
    p.""dept"" AS dept,
    p.""grad-nr"" AS grad_nr,
    p.""occupation"" AS occupation,
    p.""sal-scale"" AS sal_scale,
    p.""notch"" AS notch,
    p.""etype"" AS etype,
    p.""birth-date"" AS birth_date,
    p.""sex"" AS sex,
    p.""mstatus"" AS mstatus,
    p.""em-lang"" AS em_lang,
    p.""pay-method"" AS pay_method,
    p.""pay-freq"" AS pay_freq,
    p.""pay-pt"" AS pay_pt,
    p.""std-hrs-per"" AS std_hrs_per,
    p.""bank-code"" AS bank_code,
    p.""bank-acc"" AS bank_acc,
    p.""acc-type"" AS acc_type,
    p.""email"" AS email,
    p.""cell"" AS cell,
    p.""tel"" AS tel,
    p.""addr1"" AS addr1,
    p.""addr2"" AS addr2,
    p.""addr3"" AS addr3,
    p.""pcode"" AS pcode,
    d.""descrip"" AS dept_descrip
FROM {TableMetadataExtensions.GetTableName<Paypmf>()} p
INNER JOIN {TableMetadataExtensions.GetTableName<Paypost>()} po
    ON p.""grad-nr"" = po.""grad-nr""
LEFT JOIN {TableMetadataExtensions.GetTableName<Paydpt>()} d
    ON p.""dept"" = d.""code""
WHERE po.""major"" = ?
  AND po.""po-vacant"" = 0";

        if (activeOnly)
        {
            // Appended before ORDER BY so it extends the WHERE clause and keeps only rows whose
            // leave indicator is 0.
            sql += "\n  AND p.\"leave-ind\" = 0";
        }

        sql += "\nORDER BY p.\"emp-code\"";

        _logger.LogDebug("Streaming employees by major code: {MajorCode}, activeOnly: {ActiveOnly}", majorCode, activeOnly);

        // Rows are yielded as they are read instead of being loaded as a whole list, and
        // WithCancellation passes the token into the database enumeration.
        await foreach (var row in dbConn.QueryUnbufferedAsync(
            sql,
            new { major = majorCode })
            .WithCancellation(cancellationToken))
        {
            yield return MapToEmployee(row);
        }
    }
}
