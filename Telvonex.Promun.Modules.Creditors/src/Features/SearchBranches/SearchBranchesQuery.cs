/*
 * Optional free text for the branch search, which may be null.
 */
namespace Telvonex.Dalrofen.Modules.Creditors.Features.SearchBranches;

internal class SearchBranchesQuery
{
    public string? Query { get; set; }
}
