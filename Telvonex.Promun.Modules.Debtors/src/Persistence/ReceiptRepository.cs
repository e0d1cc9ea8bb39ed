/*
 * Reads every receipt row for one account from the table mapped to Munrct and projects them into
 * UnpostedReceipt objects, newest first. GetUnpostedReceiptsAsync opens a connection to the
 * database named by the entity's metadata and runs one Dapper query bound to the account number.
 * It maps each row and adds a readable payment type through GetPaymentTypeDescription.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Enquiry;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Entities.Rec;
using Telvonex.Dalrofen.Shared.Metadata;
using Dapper;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.Debtors.Persistence;

/// <summary>
/// Repository for accessing unposted receipts from the database.
/// </summary>
internal class ReceiptRepository : IReceiptRepository
{
    #region fields

    private readonly IConnectionManager _connectionManager;
    private readonly ILogger<ReceiptRepository> _logger;

    #endregion

    #region public methods
    
    /// <summary>
    /// Gets unposted receipts for an account.
    /// </summary>
    public async Task<List<UnpostedReceipt>> GetUnpostedReceiptsAsync(
        decimal accountNumber,
        CancellationToken cancellationToken = default)
    {
        // The database name comes from Munrct's metadata, and the connection is disposed when the
        // method returns.
        var database = TableMetadataExtensions.GetDatabaseName<Munrct>();
        using var connection = await _connectionManager.GetConnectionAsync(database);

        // Only the account is filtered, so rows with del-flag set are returned too and surface as
        // IsDeleted. Text columns are cut to fixed lengths, and rows with the same date are
        // ordered by sequence number descending.
        var sql = $$"""
          SELECT
              "rec-date" AS {{nameof(Munrct.rec_date)}},
              "recno" AS {{nameof(Munrct.recno)}},
              "ref" AS {{nameof(Munrct.@ref)}},
              "amount" AS {{nameof(Munrct.amount)}},
              "vat-amt" AS {{nameof(Munrct.vat_amt)}},
              SUBSTRING("paytype", 1, 2) AS {{nameof(Munrct.paytype)}},
              SUBSTRING("code", 1, 6) AS {{nameof(Munrct.code)}},
              SUBSTRING("opcode", 1, 4) AS {{nameof(Munrct.opcode)}},
              "mcno" AS {{nameof(Munrct.mcno)}},
              SUBSTRING("rec-time", 1, 16) AS {{nameof(Munrct.rec_time)}},
              SUBSTRING("rec-name", 1, 60) AS {{nameof(Munrct.rec_name)}},
              SUBSTRING("rec-status", 1, 2) AS {{nameof(Munrct.rec_status)}},
              "del-flag" AS {{nameof(Munrct.del_flag)}},
              "seq-no" AS {{nameof(Munrct.seq_no)}},
              SUBSTRING("bank-batch", 1, 30) AS {{nameof(Munrct.bank_batch)}}
          FROM {{TableMetadataExtensions.GetTableName<Munrct>()}}
          WHERE "acc" = ?
          ORDER BY "rec-date" DESC, "seq-no" DESC
          """;

        _logger.LogDebug("Getting unposted receipts for account: {AccountNumber}", accountNumber);

        // The anonymous object supplies the value for the single ? marker in the query.
        var rows = await connection.QueryAsync<Munrct>(
            sql,
            new { AccountNumber = accountNumber });

        // Each field is copied across unchanged except PaymentTypeDescription, which is derived
        // from the payment type code.
        return rows.Select(r => new UnpostedReceipt
        {
            ReceiptDate = r.rec_date,
            ReceiptNumber = r.recno,
            Reference = r.@ref,
            Amount = r.amount,
            VatAmount = r.vat_amt,
            PaymentType = r.paytype,
            PaymentTypeDescription = GetPaymentTypeDescription(r.paytype),
            PaymentCode = r.code,
            OperatorCode = r.opcode,
            MachineNumber = r.mcno,
            ReceiptTime = r.rec_time,
            ReceiverName = r.rec_name,
            Status = r.rec_status,
            IsDeleted = r.del_flag,
            SequenceNumber = r.seq_no,
            BankBatch = r.bank_batch
        }).ToList();
    }

    #endregion

    #region ctors
    
    /// <summary>
    /// A null argument throws ArgumentNullException, so a constructed repository always holds both
    /// dependencies.
    /// </summary>
    public ReceiptRepository(
        IConnectionManager connectionManager,
        ILogger<ReceiptRepository> logger)
    {
        _connectionManager = connectionManager ?? throw new ArgumentNullException(nameof(connectionManager));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    #endregion

    #region private methods

    /// <summary>
    /// Maps a single-letter code to its name, ignoring case, so "q" gives "Cheque". Any other
    /// value, such as "x", is returned exactly as passed, not uppercased.
    /// </summary>
    private static string GetPaymentTypeDescription(string paymentType)
    {
        // Invariant-culture uppercasing keeps the match independent of the current culture's
        // casing rules.
        var type = paymentType.ToUpperInvariant();
        return type switch
        {
            "C" => "Cash",
            "Q" => "Cheque",
            "D" => "Debit Order",
            "E" => "EFT",
            "R" => "Credit Card",
            "T" => "Transfer",
            _ => paymentType
        };
    }

    #endregion
}
