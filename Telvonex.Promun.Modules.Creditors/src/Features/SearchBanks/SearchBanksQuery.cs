/*
 * Optional free text for the bank search, which may be null.
 */
namespace Telvonex.Dalrofen.Modules.Creditors.Features.SearchBanks;

internal class SearchBanksQuery
{
    public string? Query { get; set; }
}
