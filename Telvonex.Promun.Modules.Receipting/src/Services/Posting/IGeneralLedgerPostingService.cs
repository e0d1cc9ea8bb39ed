using Telvonex.Dalrofen.Modules.Receipting.Domain.Saga;

namespace Telvonex.Dalrofen.Modules.Receipting.Services.Posting;

/// <summary>
///     Service for posting receipts to the PROMUN General Ledger module.
/// </summary>
internal interface IGeneralLedgerPostingService
{
    /// <summary>
    ///     Posts a receipt payload to the PROMUN general ledger subsystem.
    /// </summary>
    /// <param name="payload">Receipt posting saga payload containing all transaction information.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>General ledger posting result.</returns>
    Task<GeneralLedgerPostingResult> PostToGeneralLedgerAsync(
        ReceiptPostingSagaPayload payload,
        CancellationToken cancellationToken = default);

    /// <summary>
    ///     Compensates general ledger posting by reversing the batch entries.
    /// </summary>
    /// <param name="glResult">The GL posting result to compensate.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    Task CompensateGLPostingAsync(
        GeneralLedgerPostingResult glResult,
        CancellationToken cancellationToken = default);
}
