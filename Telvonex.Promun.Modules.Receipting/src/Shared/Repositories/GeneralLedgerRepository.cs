/*
 * Reads and writes general ledger data for cash receipting, using Dapper over connections that
 * IConnectionManager opens for the database named in each target entity's table metadata.
 * Validation turns every error into a ValidationResult, while posting, deletion and the VAT
 * lookups let errors reach the caller. Each method opens its own connection and disposes it before
 * returning, so no connection or transaction is shared between calls. Rows written by
 * PostGLEntryAsync carry the batch number and link number that DeleteGLEntriesByBatchAsync uses to
 * find and remove them.
 */
using Telvonex.Dalrofen.Modules.Receipting.Shared.Interfaces;
using Telvonex.Dalrofen.Modules.Receipting.Shared.Models;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Entities.Abas;
using Telvonex.Dalrofen.Shared.Entities.Crm;
using Telvonex.Dalrofen.Shared.Entities.Exd;
using Telvonex.Dalrofen.Shared.Entities.Promun;
using Microsoft.Extensions.Logging;
using Dapper;
using Telvonex.Dalrofen.Shared.Metadata;
using Telvonex.Dalrofen.Shared.Exceptions;

namespace Telvonex.Dalrofen.Modules.Receipting.Shared.Repositories;

/// <summary>
/// Repository implementation for General Ledger operations
/// Handles GL account validation and posting for cash receipts
/// </summary>
public class GeneralLedgerRepository : IGeneralLedgerRepository
{
    private readonly IConnectionManager _connectionManager;
    private readonly ILogger<GeneralLedgerRepository> _logger;

    /// <summary>
    /// Both dependencies are required; a null argument throws ArgumentNullException at construction
    /// rather than failing later inside a query.
    /// </summary>
    public GeneralLedgerRepository(IConnectionManager connectionManager, ILogger<GeneralLedgerRepository> logger)
    {
        _connectionManager = connectionManager ?? throw new ArgumentNullException(nameof(connectionManager));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    #region IGeneralLedgerRepository Implementation

    public async Task<ValidationResult> ValidateGLAllocationAsync(string glAllocation)
    {
        // Null or empty input is rejected before any database work; whitespace passes this check,
        // then fails in decimal.Parse and ends as VALIDATION_ERROR below.
        if (string.IsNullOrEmpty(glAllocation))
        {
            return ValidationResult.Failure("GL allocation cannot be empty", "INVALID_GL_ALLOCATION");
        }

        _logger.LogInformation("Validating GL allocation: {GLAllocation}", glAllocation);

        try
        {
            // The connection is opened inside the try, so a connection failure is also reported as
            // a failed result rather than thrown.
            using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Iglamf>());
            
            // Check if GL account exists using raw SQL with proper reserved word handling
            var sql = $"SELECT\r\n    {"\"acct-no\""} AS {"acct_no"},\r\n    {"\"acct-type\""} AS {"acct_type"},\r\n    {"\"norm-bal\""} AS {"norm_bal"},\r\n    {"\"category\""},\r\n    {"\"description\""},\r\n    {"\"commit-bal\""} AS {"commit_bal"},\r\n    {"\"recov-flag\""} AS {"recov_flag"}\r\nFROM {TableMetadataExtensions.GetTableName<Iglamf>()}\r\nWHERE {"\"acct-no\""} = ?";
            // decimal.Parse throws on text that is not a number, such as "ABC", and
            // QuerySingleOrDefaultAsync throws when more than one row has the account number; both
            // land in the catch as VALIDATION_ERROR. Only whether a row exists matters here.
            var account = await connection.QuerySingleOrDefaultAsync<Iglamf>(sql, new { AccountNumber = decimal.Parse(glAllocation) });

            // A missing account is a normal outcome with its own code, distinct from the code used
            // for exceptions.
            if (account == null)
            {
                _logger.LogWarning("GL account not found: {GLAllocation}", glAllocation);
                return ValidationResult.Failure($"GL account '{glAllocation}' not found", "GL_ACCOUNT_NOT_FOUND");
            }

            _logger.LogInformation("GL allocation validation successful: {GLAllocation}", glAllocation);
            return ValidationResult.Success();
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Error validating GL allocation: {GLAllocation}", glAllocation);
            return ValidationResult.Failure($"Error validating GL allocation '{glAllocation}': {ex.Message}", "VALIDATION_ERROR");
        }
    }

    public async Task PostGLEntryAsync(GLEntry entry, DateTime entryDate)
    {
        // The connection is fetched before the try, so if GetConnectionAsync throws there is
        // nothing to dispose and the exception reaches the caller.
        var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Iglbtf>());

        try
        {
            // Insert debit entry if needed
            if (entry.DebitAmount > 0)
            {
                // One entry yields zero, one or two rows: a debit of 150 with a credit of 0 writes
                // one "D" row of 150, both amounts positive write a "D" and a "C" row, and zero or
                // negative amounts write nothing but still log. The parameter properties follow
                // the order of the nine columns; keep both lists aligned when editing.
                var debitSql = $"INSERT INTO {TableMetadataExtensions.GetTableName<Iglbtf>()} (\r\n    {"\"acct-no\""}, {"\"tr-date\""}, {"\"amount\""}, {"\"reference\""}, {"\"description\""},\r\n    {"\"batch-no\""}, {"\"seq-no\""}, {"\"flag\""}, {"\"eff-date\""}\r\n) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)";

                // The entryDate argument, not entry.EntryDate, fills both the transaction and
                // effective dates; Narration goes into the description column and LinkNumber into
                // seq-no.
                await connection.ExecuteAsync(debitSql, new
                {
                    AccountNumber = entry.AccountNumber,
                    TransactionDate = entryDate,
                    Amount = entry.DebitAmount,
                    Reference = entry.Reference,
                    Description = entry.Narration,
                    BatchNumber = entry.BatchNumber,
                    LinkNumber = entry.LinkNumber,
                    Flag = "D", // Debit flag
                    EffectiveDate = entryDate
                });
            }

            // Insert credit entry if needed
            if (entry.CreditAmount > 0)
            {
                // The credit insert is a separate statement with no enclosing transaction, so if
                // it throws, a debit row already inserted above stays in the table.
                var creditSql = $"INSERT INTO {TableMetadataExtensions.GetTableName<Iglbtf>()} (\r\n    {"\"acct-no\""}, {"\"tr-date\""}, {"\"amount\""}, {"\"reference\""}, {"\"description\""},\r\n    {"\"batch-no\""}, {"\"seq-no\""}, {"\"flag\""}, {"\"eff-date\""}\r\n) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)";

                await connection.ExecuteAsync(creditSql, new
                {
                    AccountNumber = entry.AccountNumber,
                    TransactionDate = entryDate,
                    Amount = entry.CreditAmount,
                    Reference = entry.Reference,
                    Description = entry.Narration,
                    BatchNumber = entry.BatchNumber,
                    LinkNumber = entry.LinkNumber,
                    Flag = "C", // Credit flag
                    EffectiveDate = entryDate
                });
            }

            _logger.LogDebug("Posted GL entry: Account {AccountNumber}, Debit {DebitAmount}, Credit {CreditAmount}",
                entry.AccountNumber, entry.DebitAmount, entry.CreditAmount);
        }
        finally
        {
            // Runs whether or not an insert throws; the connection is disposed only if it
            // implements IDisposable.
            if (connection is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }
    }

    public async Task<string> GetVATControlAccountAsync()
    {
        var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Procmp>());
        
        try
        {
            // Read the system-wide settings from the lowest company number
            var sql = $"SELECT {"\"db-vat-cred\""}\r\nFROM {TableMetadataExtensions.GetTableName<Procmp>()}\r\nWHERE {"\"company\""} = (SELECT MIN({"\"company\""}) FROM {TableMetadataExtensions.GetTableName<Procmp>()})";

            // The MIN subquery selects a single company row, e.g. with companies 3 and 7 the
            // account comes from company 3; with no rows the result is null.
            var account = await connection.QueryFirstOrDefaultAsync<string>(sql);

            // Null, empty and whitespace-only values all throw; there is no catch, so this and any
            // query error reach the caller after the connection is disposed.
            if (string.IsNullOrWhiteSpace(account))
            {
                throw new InvalidOperationException("VAT control account not configured in system parameters");
            }

            return account;
        }
        finally
        {
            if (connection is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }
    }

    public async Task<string> GetVATProvisionalAccountAsync()
    {
        var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Procmp>());
        
        try
        {
            // Read the system-wide settings from the lowest company number
            var sql = $"SELECT {"\"db-vat-prov\""}\r\nFROM {TableMetadataExtensions.GetTableName<Procmp>()}\r\nWHERE {"\"company\""} = (SELECT MIN({"\"company\""}) FROM {TableMetadataExtensions.GetTableName<Procmp>()})";

            // Same lookup as the control account but reading the provisional column, with the same
            // lowest-company rule and the same exception on a blank value.
            var account = await connection.QueryFirstOrDefaultAsync<string>(sql);

            if (string.IsNullOrWhiteSpace(account))
            {
                throw new InvalidOperationException("VAT provisional account not configured in system parameters");
            }

            return account;
        }
        finally
        {
            if (connection is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }
    }

    public async Task<decimal> GetStandardVatPercentageAsync()
    {
        var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Procof>());
        
        try
        {
            // With no WHERE clause the first row returned is used; with no rows
            // QueryFirstOrDefaultAsync gives the decimal default, so the caller receives 0 rather
            // than an error.
            var sql = $"SELECT \"std-vat-pcnt\"\r\nFROM {TableMetadataExtensions.GetTableName<Procof>()}";
            return await connection.QueryFirstOrDefaultAsync<decimal>(sql);
        }
        finally
        {
            if (connection is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }
    }

    public async Task DeleteGLEntriesByBatchAsync(string batchNumber, decimal linkNumber)
    {
        var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Iglbtf>());

        try
        {
            // The "D" and "C" rows written for one entry share batch-no and seq-no, so one call
            // removes both; linkNumber is matched against seq-no, and matching no rows is not an
            // error.
            var sql = $"DELETE FROM {TableMetadataExtensions.GetTableName<Iglbtf>()}\r\nWHERE {"\"batch-no\""} = ? AND {"\"seq-no\""} = ?";

            var rowsAffected = await connection.ExecuteAsync(sql, new
            {
                BatchNumber = batchNumber,
                LinkNumber = linkNumber
            });

            _logger.LogDebug("Deleted {RowCount} GL entries for batch {BatchNumber}, link {LinkNumber}",
                rowsAffected, batchNumber, linkNumber);
        }
        finally
        {
            if (connection is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }
    }

    public async Task<decimal> GetVATPercentageAsync(decimal glAccountNumber)
    {
        _logger.LogDebug("Getting VAT percentage for GL account: {GLAccountNumber}", glAccountNumber);

        try
        {
            using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Iglamf>());

            // Query VAT percentage from IGLAMF table
            // Use explicit field selection with raw SQL
            var sql = $"SELECT {"\"vatpro\""} AS {"vatpro"},\r\n       {"\"vat-status\""} AS {"vat_status"}\r\nFROM {TableMetadataExtensions.GetTableName<Iglamf>()}\r\nWHERE {"\"acct-no\""} = ?";
            var result = await connection.QuerySingleOrDefaultAsync<dynamic>(sql, new { AccountNumber = glAccountNumber });

            if (result == null)
            {
                _logger.LogWarning("GL account not found for VAT lookup: {GLAccountNumber}", glAccountNumber);
                return 0m;
            }

            // Columns are read by their SQL aliases, vatpro and vat_status, so renaming an alias
            // in the query means changing the name here too.
            RowReader row = new RowReader(result);
            var vatPercentage = row.Dec("vatpro");
            var vatStatus = row.Str("vat_status");

            // Check if VAT is enabled for this GL account
            if (string.IsNullOrWhiteSpace(vatStatus) || !vatStatus.Equals("Y", StringComparison.OrdinalIgnoreCase))
            {
                // Only "Y" in any case enables VAT: with vatpro 15, status "y" returns 15, while
                // "N", blank or null returns 0 even though a percentage is stored.
                _logger.LogDebug("GL account {GLAccountNumber} is not VAT-enabled (status: {VATStatus})",
                    glAccountNumber, vatStatus);
                return 0m;
            }

            _logger.LogDebug("VAT percentage for GL account {GLAccountNumber}: {VATPercentage}%",
                glAccountNumber, vatPercentage);
            return vatPercentage;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Error getting VAT percentage for GL account: {GLAccountNumber}", glAccountNumber);
            // Failures such as a lost connection are logged and rethrown, so callers can tell an
            // error apart from a missing or non-VAT account, which returns 0.
            throw;
        }
    }

    #endregion
}
