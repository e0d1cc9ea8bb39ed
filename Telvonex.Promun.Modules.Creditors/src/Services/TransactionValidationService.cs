/*
 * Validates the header of a creditor transaction against the creditor master, existing invoices,
 * business rules and the accounting period table. Database checks open their own connection
 * through the connection manager and dispose it when the method ends, while format checks run in
 * memory. ValidateTransactionHeaderAsync chains every check in a fixed order, and each check
 * reports failure by throwing, so the first failure stops the rest.
 */
using Dapper;
using Telvonex.Dalrofen.Contracts.Exceptions;
using Telvonex.Dalrofen.Modules.Creditors.Configuration;
using Telvonex.Dalrofen.Modules.Creditors.Exceptions;
using Telvonex.Dalrofen.Modules.Creditors.Persistence;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Entities.Exd;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Modules.Creditors.Services;

/// <summary>
/// Transaction validation service implementation for Creditors.
/// </summary>
internal class TransactionValidationService : ITransactionValidationService
{
    private readonly ITransactionRepository _transactionRepository;
    private readonly IConnectionManager _connectionManager;
    private readonly IBusinessRulesService _businessRules;

    /// <summary>
    /// Initializes a new instance of the TransactionValidationService class.
    /// </summary>
    public TransactionValidationService(ITransactionRepository transactionRepository, IConnectionManager connectionManager, IBusinessRulesService businessRules)
    {
        _transactionRepository = transactionRepository ?? throw new ArgumentNullException(nameof(transactionRepository));
        _connectionManager = connectionManager ?? throw new ArgumentNullException(nameof(connectionManager));
        _businessRules = businessRules ?? throw new ArgumentNullException(nameof(businessRules));
    }

    /// <inheritdoc />
    public async Task ValidateCreditorExistsAsync(int branchCode, decimal creditorAccount, CancellationToken cancellationToken = default)
    {
        // Both the database name and the table name come from the Crdamf entity metadata, so this
        // query follows wherever that entity is mapped.
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Crdamf>());
        
        // The account is bound as a query parameter while the branch code is written into the SQL
        // text. COUNT(*) always returns one row, so a missing creditor gives 0.
        var sql = $@"SELECT COUNT(*)
FROM {TableMetadataExtensions.GetTableName<Crdamf>()}
WHERE ""account"" = ?
  AND ""br-code"" = {branchCode}";
        
        var count = await connection.QueryFirstOrDefaultAsync<int>(sql, new { Account = creditorAccount });

        if (count == 0)
            throw new CreditorsValidationException($"Creditor account {creditorAccount} does not exist for branch {branchCode}");
    }

    /// <inheritdoc />
    public async Task ValidateCreditorIsActiveAsync(decimal creditorAccount, CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<Crdamf>());
        
        var sql = $@"SELECT ""active""
FROM {TableMetadataExtensions.GetTableName<Crdamf>()}
WHERE ""account"" = ?";
        
        // The result is nullable so an account with no row reads as null; only the value 99 is
        // treated as deactivated, so a missing account passes this check.
        var active = await connection.QueryFirstOrDefaultAsync<int?>(sql, new { Account = creditorAccount });

        if (active == 99)
            throw new CreditorsValidationException($"Creditor account {creditorAccount} is deactivated");
    }

    /// <inheritdoc />
    public void ValidateInvoiceNumberRequired(string invoiceNumber)
    {
        if (string.IsNullOrWhiteSpace(invoiceNumber))
            throw new CreditorsValidationException("Invoice number is required");
    }

    /// <inheritdoc />
    public async Task ValidateInvoiceNumberUniqueAsync(decimal creditorAccount, string invoiceNumber, CancellationToken cancellationToken = default)
    {
        var exists = await _transactionRepository.InvoiceNumberExistsAsync(creditorAccount, invoiceNumber, cancellationToken);
        if (exists)
            throw new DuplicateTransactionException(
                $"Invoice number {invoiceNumber} already exists for creditor {creditorAccount}");
    }

    /// <inheritdoc />
    public void ValidateInvoiceDateValid(DateTime invoiceDate)
    {
        // Only the two extreme DateTime values are rejected; every other date, however old,
        // passes.
        if (invoiceDate == DateTime.MinValue || invoiceDate == DateTime.MaxValue)
            throw new CreditorsValidationException("Invalid invoice date");
    }

    /// <inheritdoc />
    public async Task ValidateInvoiceDateNotFutureAsync(DateTime invoiceDate, CancellationToken cancellationToken = default)
    {
        if (_businessRules.ProhibitFutureInvoiceDates)
        {
            // Compares calendar dates against the local machine's today, so an invoice dated today
            // is allowed and time of day is ignored.
            if (invoiceDate.Date > DateTime.Today)
                throw new CreditorsValidationException("Invoice date cannot be in the future");
        }

        // Keeps the method awaitable even though it has no real asynchronous work.
        await Task.CompletedTask;
    }

    /// <inheritdoc />
    public async Task ValidatePeriodOpenAsync(int accountingPeriod, CancellationToken cancellationToken = default)
    {
        using var connection = await _connectionManager.GetConnectionAsync("exd");
        
        // A period counts as closed only if a row for it has closed = 1; a period with no row in
        // this table passes.
        var sql = @"SELECT COUNT(*)
FROM PUB.expcof
WHERE ""period"" = ?
  AND ""closed"" = 1";
        
        var count = await connection.QueryFirstOrDefaultAsync<int>(sql, new { Period = accountingPeriod });
        
        if (count > 0)
            throw new CreditorsValidationException($"Accounting period {accountingPeriod} is closed");
    }

    /// <inheritdoc />
    public void ValidateAmountNotZero(decimal amount)
    {
        if (amount == 0)
            throw new CreditorsValidationException("Transaction amount cannot be zero");
    }

    /// <inheritdoc />
    public async Task ValidateTransactionHeaderAsync(
        int branchCode,
        decimal creditorAccount,
        string invoiceNumber,
        DateTime invoiceDate,
        int accountingPeriod,
        decimal amount,
        CancellationToken cancellationToken = default)
    {
        // Validate all header fields in one call
        await ValidateCreditorExistsAsync(branchCode, creditorAccount, cancellationToken);
        await ValidateCreditorIsActiveAsync(creditorAccount, cancellationToken);
        // The in-memory checks sit between the queries so that a blank invoice number fails before
        // the uniqueness query runs and an invalid date fails before the future-date check. The
        // zero-amount check comes last, so a zero amount is reported only after every database
        // check has passed.
        ValidateInvoiceNumberRequired(invoiceNumber);
        await ValidateInvoiceNumberUniqueAsync(creditorAccount, invoiceNumber, cancellationToken);
        ValidateInvoiceDateValid(invoiceDate);
        await ValidateInvoiceDateNotFutureAsync(invoiceDate, cancellationToken);
        await ValidatePeriodOpenAsync(accountingPeriod, cancellationToken);
        ValidateAmountNotZero(amount);
    }
}
