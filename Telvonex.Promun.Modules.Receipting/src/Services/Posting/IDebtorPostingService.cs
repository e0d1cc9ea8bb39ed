using Telvonex.Dalrofen.Modules.Receipting.Domain.Saga;

namespace Telvonex.Dalrofen.Modules.Receipting.Services.Posting;

/// <summary>
///     Service for posting receipts to PROMUN Debtors13 module.
/// </summary>
internal interface IDebtorPostingService
{
    /// <summary>
    ///     Posts a receipt payload to the PROMUN debtor subsystem.
    /// </summary>
    /// <param name="payload">Receipt posting saga payload containing all transaction information.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Debtor posting result.</returns>
    Task<DebtorPostingResult> PostToDebtorsAsync(
        ReceiptPostingSagaPayload payload,
        CancellationToken cancellationToken = default);

    /// <summary>
    ///     Compensates a debtor posting.
    /// </summary>
    /// <param name="debtorResult">The debtor posting result to compensate.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    Task CompensateDebtorPostingAsync(
        DebtorPostingResult debtorResult,
        CancellationToken cancellationToken = default);
}
