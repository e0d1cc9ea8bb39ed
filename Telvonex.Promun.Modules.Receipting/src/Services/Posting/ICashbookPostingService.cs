using Telvonex.Dalrofen.Modules.Receipting.Domain.Saga;

namespace Telvonex.Dalrofen.Modules.Receipting.Services.Posting;

/// <summary>
///     Service for posting receipts to the PROMUN Multicurrency Cashbook for bank reconciliation.
/// </summary>
internal interface ICashbookPostingService
{
    /// <summary>
    ///     Posts a receipt payload to the cashbook for bank reconciliation.
    /// </summary>
    /// <param name="payload">Receipt posting saga payload containing all transaction information.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Cashbook posting result.</returns>
    Task<CashbookPostingResult> PostToCashbookAsync(
        ReceiptPostingSagaPayload payload,
        CancellationToken cancellationToken = default);

    /// <summary>
    ///     Compensates a cashbook posting by reversing the entry.
    /// </summary>
    /// <param name="cashbookResult">The cashbook posting result to compensate.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    Task CompensateCashbookPostingAsync(
        CashbookPostingResult cashbookResult,
        CancellationToken cancellationToken = default);
}
