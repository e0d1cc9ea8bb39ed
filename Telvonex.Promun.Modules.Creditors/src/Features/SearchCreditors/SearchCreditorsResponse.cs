/*
 * Holds the creditor search results, with a list that starts empty rather than null.
 */
using System.Collections.Generic;

using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

namespace Telvonex.Dalrofen.Modules.Creditors.Features.SearchCreditors;

internal class SearchCreditorsResponse
{
    public List<CreditorSummary> Creditors { get; set; } = new();
}
