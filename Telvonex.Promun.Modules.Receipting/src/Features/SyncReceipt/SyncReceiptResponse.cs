/*
 * Carries a receipt sync outcome: the receipt result together with any warnings raised.
 */
using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;
using Telvonex.Dalrofen.Shared.IntegrationEvents.Public;

namespace Telvonex.Dalrofen.Modules.Receipting.Features.SyncReceipt;

internal record SyncReceiptResponse(
    ReceiptResult ReceiptResult, 
    IReadOnlyList<string> Warnings)
{
    /// <summary>
    /// Builds the response from both arguments exactly as given.
    /// </summary>
    public static SyncReceiptResponse Success(ReceiptResult result, IReadOnlyList<string> warnings)
    {
        return new SyncReceiptResponse(result, warnings);
    }
}
