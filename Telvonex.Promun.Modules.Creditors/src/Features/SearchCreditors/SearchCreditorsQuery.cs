/*
 * The branch code cannot be null, while the search text may be.
 */
namespace Telvonex.Dalrofen.Modules.Creditors.Features.SearchCreditors;

internal class SearchCreditorsQuery
{
    public int BranchCode { get; set; }
    public string? Query { get; set; }
}
