/*
 * Declares the checks for a creditor transaction header: creditor existence and activity, invoice
 * number presence and uniqueness, invoice date, open period and non-zero amount. The void checks
 * look only at the value passed; the Task-returning ones need stored data.
 */
namespace Telvonex.Dalrofen.Modules.Creditors.Services;

/// <summary>
/// Checks the header of a creditor transaction: creditor, invoice, date, period and amount.
/// </summary>
internal interface ITransactionValidationService
{
    Task ValidateCreditorExistsAsync(int branchCode, decimal creditorAccount, CancellationToken cancellationToken = default);
    Task ValidateCreditorIsActiveAsync(decimal creditorAccount, CancellationToken cancellationToken = default);
    void ValidateInvoiceNumberRequired(string invoiceNumber);
    /// <summary>
    /// Uniqueness is judged within one creditor account, as the repository look-up is keyed.
    /// </summary>
    Task ValidateInvoiceNumberUniqueAsync(decimal creditorAccount, string invoiceNumber, CancellationToken cancellationToken = default);
    void ValidateInvoiceDateValid(DateTime invoiceDate);
    Task ValidateInvoiceDateNotFutureAsync(DateTime invoiceDate, CancellationToken cancellationToken = default);
    Task ValidatePeriodOpenAsync(int accountingPeriod, CancellationToken cancellationToken = default);
    void ValidateAmountNotZero(decimal amount);
    /// <summary>
    /// Takes every header field at once; its parameters are the union of those the single checks
    /// take.
    /// </summary>
    Task ValidateTransactionHeaderAsync(
        int branchCode,
        decimal creditorAccount,
        string invoiceNumber,
        DateTime invoiceDate,
        int accountingPeriod,
        decimal amount,
        CancellationToken cancellationToken = default);
}
