using System.ComponentModel.DataAnnotations;

namespace Telvonex.Dalrofen.Modules.Debtors.Features.StreamDebtorBalances;

/// <summary>
/// Range query for the streaming debtor-balances query, with switches that
/// decide whether zero and credit balances are included.
/// </summary>
internal record StreamDebtorBalancesCommand
{
    /// <summary>
    /// Both bounds are inclusive account numbers; the start is matched by paging from one below it.
    /// </summary>
    public decimal StartAccount { get; init; }
    public decimal EndAccount { get; init; }
    /// <summary>
    /// Credit balances are controlled by IncludeCredit, not by this flag.
    /// </summary>
    public bool IncludeZeroBalance { get; init; }
    public bool IncludeCredit { get; init; }
}
