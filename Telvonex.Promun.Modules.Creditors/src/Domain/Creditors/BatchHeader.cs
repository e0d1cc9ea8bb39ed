/*
 * Holds a creditors batch control record: its key fields, a manually entered total and a computed
 * total, from which it derives whether the batch balances and by how much.
 */
namespace Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

/// <summary>HCX — creditors batch control record.</summary>
public record BatchHeader
{
    /// <summary>TCXCNTRL PK component — DEFAULT_COMPANY (SMALLINT → int).</summary>
    public required int Company        { get; init; }
    public required int BatchNumber    { get; init; }
    public required DateTime BatchDate { get; init; }
    public required int Period         { get; init; }
    public required int BranchCode     { get; init; }
    public required int CommonBankCode { get; init; }
    public required int BatchType      { get; init; }
    public decimal ManualTotal          { get; init; }
    public decimal ComputerTotal        { get; init; }
    public string BatchStatus           { get; init; } = string.Empty;
    /// <summary>
    /// Exact decimal equality with no tolerance, so 100.00 against 99.99 counts as unbalanced.
    /// </summary>
    public bool IsBalanced               => ManualTotal == ComputerTotal;
    /// <summary>
    /// Manual minus computed, e.g. 120 − 100 = 20; positive when the manual total is higher, and
    /// zero exactly when IsBalanced is true.
    /// </summary>
    public decimal Variance              => ManualTotal - ComputerTotal;
}
