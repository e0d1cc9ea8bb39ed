/*
 * Response wrapper for the goods received note search; the list starts empty rather than null.
 */
using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

namespace Telvonex.Dalrofen.Modules.Creditors.Features.SearchGoodsReceivedNotes;

internal class SearchGoodsReceivedNotesResponse
{
    public List<GoodsReceivedNoteSummary> GoodsReceivedNotes { get; set; } = new();
}
