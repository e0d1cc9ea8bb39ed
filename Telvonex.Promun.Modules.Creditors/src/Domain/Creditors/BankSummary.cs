namespace Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

/// <summary>Picklist row for bank selection — used wherever supplier bank details are required.</summary>
public record BankSummary
{
    public required int     BankCode   { get; init; }
    public required string  BankName   { get; init; }
    /// <summary>
    /// GL account held as decimal, matching Bank.GeneralLedgerAccount.
    /// </summary>
    public required decimal GLAccount  { get; init; }
}
