using System.Collections.Generic;

namespace Telvonex.Dalrofen.Modules.Debtors.Persistence;

/// <summary>
/// Internal model for debtor account query results.
/// </summary>
internal sealed record DebtorBalancePage(
    List<DebtorAccountRow> Accounts,
    Dictionary<decimal, List<BalanceRecord>> BalancesByAccount);

/// <summary>
/// Internal model for account data.
/// </summary>
internal class DebtorAccountRow
{
    /// <summary>
    /// Decimal rather than integer, matching the key type of BalancesByAccount.
    /// </summary>
    public decimal AccountNumber { get; set; }
    public string Name { get; set; } = string.Empty;
    public int Active { get; set; }
}

/// <summary>
/// Internal model for balance data.
/// </summary>
internal class BalanceRecord
{
    public decimal AccountNumber { get; set; }
    public int Type { get; set; }
    /// <summary>
    /// Per-period figures are held as lists. The meaning of each position is set by whoever fills
    /// them.
    /// </summary>
    public List<decimal> Balances { get; set; } = [];
    public List<decimal> Interest { get; set; } = [];
    public List<decimal> Collection { get; set; } = [];
    public decimal BroughtForwardBalance { get; set; }
    public decimal AttorneyBalance { get; set; }
}

/// <summary>
/// Internal model for balance type metadata.
/// </summary>
internal class BalanceType
{
    public int Type { get; set; }
    public string Description { get; set; } = string.Empty;
    public int AgeLimit { get; set; }
    public int ArrearOccurrence { get; set; }
}
