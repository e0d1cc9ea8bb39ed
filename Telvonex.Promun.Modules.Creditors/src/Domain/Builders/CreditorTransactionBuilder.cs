using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;
using Telvonex.Dalrofen.Modules.Creditors.Features.AddTransaction;
using Microsoft.Extensions.DependencyInjection;

namespace Telvonex.Dalrofen.Modules.Creditors.Domain.Builders;

/// <summary>
/// Fluent builder for creating creditor transactions.
/// Eliminates repetitive boilerplate when creating transactions.
/// </summary>
public class CreditorTransactionBuilder
{
    /// <summary>
    /// Required fields start at zero or empty so ExecuteAsync can detect a missing setter call;
    /// optional fields stay null and pass through to the command unchanged.
    /// </summary>
    private int _batchNumber;
    private decimal _creditorAccount;
    private string _invoiceNumber = string.Empty;
    private decimal _amount;
    private DateTime? _invoiceDate;
    private DateTime? _dateReceived;
    private string? _purchaseOrderType;
    private int? _purchaseOrderNumber;
    private int? _paymentTerms;
    private decimal? _discountPercentage;
    private bool _isOnHold;
    private string? _reference;
    private string? _description;

    /// <summary>
    /// Creates a new transaction builder.
    /// </summary>
    internal CreditorTransactionBuilder() { }

    /// <summary>
    /// Sets the batch number for this transaction.
    /// </summary>
    public CreditorTransactionBuilder ToBatch(int batchNumber)
    {
        // Zero is rejected here as well, because ExecuteAsync treats a zero batch number as
        // "ToBatch was never called".
        if (batchNumber <= 0)
            throw new ArgumentException("Batch number must be positive", nameof(batchNumber));
        _batchNumber = batchNumber;
        return this;
    }

    /// <summary>
    /// Sets the creditor account number for this transaction.
    /// </summary>
    public CreditorTransactionBuilder ForCreditor(decimal creditorAccount)
    {
        // The account is a decimal, so fractional values such as 0.5 pass this check; only zero
        // and negatives are refused.
        if (creditorAccount <= 0)
            throw new ArgumentException("Creditor account must be positive", nameof(creditorAccount));
        _creditorAccount = creditorAccount;
        return this;
    }

    /// <summary>
    /// Sets the invoice number and amount for this transaction.
    /// </summary>
    public CreditorTransactionBuilder WithInvoice(string invoiceNumber, decimal amount)
    {
        // Whitespace-only numbers are rejected as well as null and empty, matching the check
        // repeated in ExecuteAsync.
        if (string.IsNullOrWhiteSpace(invoiceNumber))
            throw new ArgumentException("Invoice number cannot be null or empty", nameof(invoiceNumber));
        if (amount <= 0)
            throw new ArgumentException("Amount must be greater than zero", nameof(amount));
        _invoiceNumber = invoiceNumber;
        _amount = amount;
        return this;
    }

    /// <summary>
    /// Links this transaction to a purchase order using composite key (OrderType + OrderNumber).
    /// </summary>
    public CreditorTransactionBuilder WithPurchaseOrder(string orderType, int orderNumber)
    {
        // Type and number are set together, so the command never carries half of the composite
        // order key.
        if (string.IsNullOrWhiteSpace(orderType))
            throw new ArgumentException("Order type cannot be null or empty", nameof(orderType));
        if (orderNumber <= 0)
            throw new ArgumentException("Order number must be positive", nameof(orderNumber));
        _purchaseOrderType = orderType;
        _purchaseOrderNumber = orderNumber;
        return this;
    }

    /// <summary>
    /// Sets the invoice date (defaults to today if not specified).
    /// </summary>
    public CreditorTransactionBuilder OnDate(DateTime invoiceDate)
    {
        // When this is never called, the invoice date falls back to DateTime.Today at execution
        // time, not at build time.
        _invoiceDate = invoiceDate;
        return this;
    }

    /// <summary>
    /// Sets the date the invoice was received (defaults to today if not specified).
    /// </summary>
    public CreditorTransactionBuilder ReceivedOn(DateTime dateReceived)
    {
        _dateReceived = dateReceived;
        return this;
    }

    /// <summary>
    /// Sets the payment terms in days.
    /// </summary>
    public CreditorTransactionBuilder WithTerms(int days)
    {
        // Zero days is allowed; only negative terms are refused.
        if (days < 0)
            throw new ArgumentException("Payment terms cannot be negative", nameof(days));
        _paymentTerms = days;
        return this;
    }

    /// <summary>
    /// Sets the early payment discount percentage.
    /// </summary>
    public CreditorTransactionBuilder WithDiscount(decimal percentage)
    {
        // Both bounds are inclusive, so 0 and 100 are accepted; a value such as 2.5 means two and
        // a half percent.
        if (percentage < 0)
            throw new ArgumentException("Discount percentage cannot be negative", nameof(percentage));
        if (percentage > 100)
            throw new ArgumentException("Discount percentage cannot exceed 100", nameof(percentage));
        _discountPercentage = percentage;
        return this;
    }

    /// <summary>
    /// Marks the transaction as on hold (pending review).
    /// </summary>
    public CreditorTransactionBuilder OnHold()
    {
        // There is no way to clear the hold once set; a builder marked on hold stays on hold.
        _isOnHold = true;
        return this;
    }

    /// <summary>
    /// Sets the reference number.
    /// </summary>
    public CreditorTransactionBuilder WithReference(string? reference)
    {
        _reference = reference;
        return this;
    }

    /// <summary>
    /// Sets the description.
    /// </summary>
    public CreditorTransactionBuilder WithDescription(string? description)
    {
        _description = description;
        return this;
    }

    /// <summary>
    /// Executes the command and returns the result.
    /// </summary>
    /// <param name="serviceProvider">Service provider to resolve dependencies</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>Transaction result indicating success or failure</returns>
    public async Task<TransactionResult> ExecuteAsync(IServiceProvider serviceProvider, CancellationToken cancellationToken = default)
    {
        // Validate required fields
        if (_batchNumber <= 0)
            throw new InvalidOperationException("Batch number is required. Call ToBatch() before ExecuteAsync().");

        // These checks repeat the setter guards so that a builder whose required setters were
        // skipped fails before any service is resolved.
        if (_creditorAccount <= 0)
            throw new InvalidOperationException("Creditor account is required. Call ForCreditor() before ExecuteAsync().");

        if (string.IsNullOrWhiteSpace(_invoiceNumber))
            throw new InvalidOperationException("Invoice number is required. Call WithInvoice() before ExecuteAsync().");

        if (_amount <= 0)
            throw new InvalidOperationException("Amount is required. Call WithInvoice() before ExecuteAsync().");

        // The provider is checked only after the builder's own state, so a missing field is
        // reported first even when the provider is also null.
        if (serviceProvider == null)
            throw new ArgumentNullException(nameof(serviceProvider));

        // Resolve the handler from DI and execute
        var handler = serviceProvider.GetRequiredService<AddTransactionHandler>();

        // Both dates default to the local DateTime.Today independently, so an unset pair gets the
        // same day only when execution does not cross midnight.
        var command = new AddTransactionCommand
        {
            BatchNumber = _batchNumber,
            CreditorAccountNumber = _creditorAccount,
            InvoiceNumber = _invoiceNumber,
            Amount = _amount,
            InvoiceDate = _invoiceDate ?? DateTime.Today,
            DateReceived = _dateReceived ?? DateTime.Today,
            PurchaseOrderType = _purchaseOrderType,
            PurchaseOrderNumber = _purchaseOrderNumber,
            Terms = _paymentTerms,
            DiscountPercentage = _discountPercentage,
            IsOnHold = _isOnHold,
            Reference = _reference,
            Description = _description
        };

        // Only the Result part of the handler's response is returned; any other data on it is
        // dropped here.
        var handlerResult = await handler.HandleAsync(command, cancellationToken);
        return handlerResult.Result;
    }
}
