/*
 * Pairs a receipt result with any warnings; Success only wraps the two values passed in,
 * unchanged.
 */
namespace Telvonex.Dalrofen.Modules.Receipting.Features.CreateReceipt;

using global::Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;

internal record CreateReceiptResponse(
    ReceiptResult ReceiptResult,
    IReadOnlyList<string> Warnings
)
{
    public static CreateReceiptResponse Success(ReceiptResult result, IReadOnlyList<string> warnings)
    {
        return new CreateReceiptResponse(result, warnings);
    }
}
