/*
 * Holds the branch search results, with a list that starts empty rather than null.
 */
using System.Collections.Generic;

using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

namespace Telvonex.Dalrofen.Modules.Creditors.Features.SearchBranches;

internal class SearchBranchesResponse
{
    public List<BranchSummary> Branches { get; set; } = new();
}
