/*
 * Splits receipt posting into saga steps: InitiatePostingAsync returns a decimal, the same type as
 * the sagaId that ProcessSagaStepsAsync and CompensateSagaAsync take, while PostReceiptAsync takes
 * the same receipt and number but returns no id.
 */
using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;

namespace Telvonex.Dalrofen.Modules.Receipting.Services.Orchestration;

/// <summary>
///     Coordinates the posting steps of a receipt and their compensation.
/// </summary>
internal interface IReceiptPostingOrchestrator
{
    Task PostReceiptAsync(Receipt receipt, int receiptNumber, CancellationToken cancellationToken = default);

    Task<decimal> InitiatePostingAsync(Receipt receipt, int receiptNumber,
        CancellationToken cancellationToken = default);

    Task ProcessSagaStepsAsync(decimal sagaId, CancellationToken cancellationToken = default);

    Task CompensateSagaAsync(decimal sagaId, CancellationToken cancellationToken = default);
}
