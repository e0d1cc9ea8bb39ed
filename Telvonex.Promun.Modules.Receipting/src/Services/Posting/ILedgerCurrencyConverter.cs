namespace Telvonex.Dalrofen.Modules.Receipting.Services.Posting;

/// <summary>
///     Service for converting debtors amount to ledger currency.
/// </summary>
internal interface ILedgerCurrencyConverter
{
    /// <summary>
    ///     Converts debtors amount to ledger currency amount.
    /// </summary>
    /// <param name="debtorsAmount">Amount in debtors currency to convert.</param>
    /// <param name="date">Transaction date for rate lookup.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Conversion result.</returns>
    Task<LedgerConversion> ToLedgerAsync(
        decimal debtorsAmount,
        DateTime date,
        CancellationToken cancellationToken = default);
}
