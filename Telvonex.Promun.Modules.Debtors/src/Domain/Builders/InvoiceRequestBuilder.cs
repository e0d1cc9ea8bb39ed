/*
 * Fluent builder that collects the inputs for one invoice and turns them into a
 * GenerateInvoiceCommand. Each setter checks its own argument when it is called. GenerateAsync
 * then checks that the required pieces were supplied, resolves GenerateInvoiceHandler from the
 * given service provider, runs it and returns only the Invoice from the result. Every setter
 * mutates the builder and returns it, so one instance describes one request.
 */
using Telvonex.Dalrofen.Modules.Debtors.Features.GenerateInvoice;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;
using Microsoft.Extensions.DependencyInjection;

namespace Telvonex.Dalrofen.Modules.Debtors.Domain.Builders;

public class InvoiceRequestBuilder
{
    /// <summary>
    /// Zero means not set, and ForAccount rejects zero, so GenerateAsync can use zero as the
    /// missing marker.
    /// </summary>
    private decimal _accountNumber;
    private DateTime _transactionDate;
    private DateTime? _statementDate;
    private DateTime? _dueDate;
    private string _transactionReference = string.Empty;

    /// <summary>
    /// The constructor is internal, so code outside this assembly cannot create the builder
    /// directly.
    /// </summary>
    internal InvoiceRequestBuilder() { }

    public InvoiceRequestBuilder ForAccount(decimal accountNumber)
    {
        if (accountNumber < 0)
            throw new ArgumentException("Account number cannot be negative.", nameof(accountNumber));
        if (accountNumber == 0)
            throw new ArgumentException("Account number cannot be zero.", nameof(accountNumber));
        
        _accountNumber = accountNumber;
        return this;
    }

    /// <summary>
    /// Only null and empty references are rejected here; a whitespace-only reference passes this
    /// check but later fails the IsNullOrWhiteSpace check in GenerateAsync.
    /// </summary>
    public InvoiceRequestBuilder ForTransaction(DateTime date, string reference)
    {
        if (string.IsNullOrEmpty(reference))
            throw new ArgumentException("Transaction reference cannot be null or empty.", nameof(reference));
        
        _transactionDate = date;
        _transactionReference = reference;
        return this;
    }

    public InvoiceRequestBuilder OnDate(DateTime date)
    {
        _statementDate = date;
        return this;
    }

    public InvoiceRequestBuilder DueBy(DateTime date)
    {
        _dueDate = date;
        return this;
    }

    public async Task<Statement> GenerateAsync(
        IServiceProvider serviceProvider,
        CancellationToken cancellationToken = default)
    {
        // The checks run in this order, so a builder missing several parts reports the missing
        // date first.
        if (!_statementDate.HasValue)
            throw new InvalidOperationException("Invoice date is required. Call OnDate() before GenerateAsync().");
        if (_accountNumber == 0)
            throw new InvalidOperationException("Account number is required. Call ForAccount() before GenerateAsync().");
        if (string.IsNullOrWhiteSpace(_transactionReference))
            throw new InvalidOperationException("Transaction reference is required. Call ForTransaction() before GenerateAsync().");

        var handler = serviceProvider.GetRequiredService<GenerateInvoiceHandler>();

        // Reaching this point means ForTransaction ran, because the reference check above fails
        // otherwise, so TransactionDate is the caller's value. Without DueBy, the due date is 30
        // days after the invoice date.
        var command = new GenerateInvoiceCommand
        {
            AccountNumber = _accountNumber,
            TransactionDate = _transactionDate,
            TransactionReference = _transactionReference,
            InvoiceDate = _statementDate.Value,
            DueDate = _dueDate ?? _statementDate.Value.AddDays(30)
        };

        var result = await handler.HandleAsync(command, cancellationToken);
        return result.Invoice;
    }
}
