/*
 * Carries the batch number the handler looks up.
 */
namespace Telvonex.Dalrofen.Modules.Creditors.Features.GetBatch;

internal class GetBatchQuery
{
    public int BatchNumber { get; set; }
}
