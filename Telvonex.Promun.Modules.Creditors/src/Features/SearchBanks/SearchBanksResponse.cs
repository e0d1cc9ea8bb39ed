/*
 * Holds the bank search results, with a list that starts empty rather than null.
 */
using System.Collections.Generic;

using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

namespace Telvonex.Dalrofen.Modules.Creditors.Features.SearchBanks;

internal class SearchBanksResponse
{
    public List<BankSummary> Banks { get; set; } = new();
}
