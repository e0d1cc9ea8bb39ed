/*
 * Holds the batch search results, with a list that starts empty rather than null.
 */
using System.Collections.Generic;

using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

namespace Telvonex.Dalrofen.Modules.Creditors.Features.SearchBatches;

internal class SearchBatchesResponse
{
    public List<BatchSummary> Batches { get; set; } = new();
}
