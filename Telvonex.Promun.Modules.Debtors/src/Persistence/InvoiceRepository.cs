/*
 * Reads one account's rows from the table mapped to Munimf, optionally bounded by transaction
 * date, and projects them into InvoiceRecord objects, newest first. GetInvoicesAsync opens a
 * connection to the database named by the entity's metadata, builds the WHERE clause and its
 * parameters together, runs the query through Dapper into Munimf rows, and copies each row into a
 * record.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Enquiry;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Entities.Inc;
using Telvonex.Dalrofen.Shared.Metadata;
using Dapper;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.Debtors.Persistence;

/// <summary>
/// Repository for accessing invoices from the database.
/// </summary>
internal class InvoiceRepository : IInvoiceRepository
{
    #region fields

    private readonly IConnectionManager _connectionManager;
    private readonly ILogger<InvoiceRepository> _logger;

    #endregion

    #region public methods
    
    /// <summary>
    /// Gets invoices for an account within an optional date range.
    /// </summary>
    public async Task<List<InvoiceRecord>> GetInvoicesAsync(
        decimal accountNumber,
        DateTime? fromDate,
        DateTime? toDate,
        CancellationToken cancellationToken = default)
    {
        // The database name comes from Munimf's metadata, and the connection is disposed when the
        // method returns.
        var database = TableMetadataExtensions.GetDatabaseName<Munimf>();
        using var connection = await _connectionManager.GetConnectionAsync(database);

        // The account filter is always present. Date filters are appended only when a bound is
        // supplied, and all clauses are joined with AND.
        var whereClauses = new List<string>
        {
            "\"acc\" = ?"
        };

        var parameters = new DynamicParameters();
        parameters.Add("AccountNumber", accountNumber);

        // Each clause is added in the same step as its parameter, so the unnamed ? markers and the
        // parameters stay in matching order. For example, with only toDate set, the clauses are
        // acc then tr-date <= and the parameters are AccountNumber then ToDate. Both bounds are
        // inclusive.
        if (fromDate.HasValue)
        {
            whereClauses.Add("\"tr-date\" >= ?");
            parameters.Add("FromDate", fromDate);
        }

        if (toDate.HasValue)
        {
            whereClauses.Add("\"tr-date\" <= ?");
            parameters.Add("ToDate", toDate);
        }

        // Columns are aliased to Munimf property names so Dapper can map them, and several text
        // columns are cut to fixed lengths with SUBSTRING. Rows sort by date, then by reference,
        // both descending.
        var sql = $$"""
          SELECT
              "acc" AS {{nameof(Munimf.acc)}},
              "ref" AS {{nameof(Munimf.@ref)}},
              "tr-date" AS {{nameof(Munimf.tr_date)}},
              SUBSTRING("i-or-c", 1, 2) AS {{nameof(Munimf.i_or_c)}},
              SUBSTRING("descrip", 1, 820) AS {{nameof(Munimf.descrip)}},
              SUBSTRING("details", 1, 4020) AS {{nameof(Munimf.details)}},
              "tot-amt" AS {{nameof(Munimf.tot_amt)}},
              "amount" AS {{nameof(Munimf.amount)}},
              "vat" AS {{nameof(Munimf.vat)}},
              "desc-type" AS {{nameof(Munimf.desc_type)}},
              "age" AS {{nameof(Munimf.age)}},
              "printed" AS {{nameof(Munimf.printed)}},
              "Rep" AS {{nameof(Munimf.Rep)}},
              "company" AS {{nameof(Munimf.company)}}
          FROM {{TableMetadataExtensions.GetTableName<Munimf>()}}
          WHERE {{string.Join(" AND ", whereClauses)}}
          ORDER BY "tr-date" DESC, "ref" DESC
          """;

        _logger.LogDebug(
            "Getting invoices for account: {AccountNumber}, from: {FromDate}, to: {ToDate}",
            accountNumber, fromDate, toDate);

        var rows = await connection.QueryAsync<Munimf>(
            sql,
            parameters);

        return rows.Select(r => new InvoiceRecord
        {
            AccountNumber = r.acc,
            Reference = r.@ref,
            Date = r.tr_date,
            Type = r.i_or_c,
            IsInvoice = r.i_or_c.Trim().Equals("I", StringComparison.OrdinalIgnoreCase),
            Description = r.descrip,
            Details = r.details,
            TotalAmount = r.tot_amt,
            LineAmounts = r.amountValues,
            LineVatAmounts = r.vatValues,
            LineDescriptionTypes = r.desc_typeValues,
            Age = r.age,
            IsPrinted = r.printed,
            ReprintCount = r.Rep,
            Company = r.company
        }).ToList();
    }

    #endregion

    #region ctors
    
    /// <summary>
    /// A null argument throws ArgumentNullException, so a constructed repository always holds both
    /// dependencies.
    /// </summary>
    public InvoiceRepository(
        IConnectionManager connectionManager,
        ILogger<InvoiceRepository> logger)
    {
        _connectionManager = connectionManager ?? throw new ArgumentNullException(nameof(connectionManager));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    #endregion
}
