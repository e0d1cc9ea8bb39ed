namespace Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

/// <summary>TBANK — bank master record (0 or 1 per ConfigObject, keyed by BankCode).</summary>
public record Bank
{
    /// <summary>COMMON_BANK_CODE — primary key.</summary>
    public required int     BankCode              { get; init; }
    /// <summary>BANK_DESC</summary>
    public required string  Description           { get; init; }
    /// <summary>LEDGER_BANK_CODE — GL account on TCMP.</summary>
    public required decimal GeneralLedgerAccount  { get; init; }
}
