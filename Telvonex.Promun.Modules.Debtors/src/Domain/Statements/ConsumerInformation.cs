namespace Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;

/// <summary>
/// Consumer account details printed on a statement (from muncmf).
/// </summary>
public record ConsumerInformation
{
    public decimal AccountNumber { get; init; }
    public string Name { get; init; } = string.Empty;
    public string Address1 { get; init; } = string.Empty;
    public string Address2 { get; init; } = string.Empty;
    public string Address3 { get; init; } = string.Empty;
    public string PostalCode { get; init; } = string.Empty;
    public string Language { get; init; } = string.Empty;
    public decimal ErfNumber { get; init; }
    public string StreetName { get; init; } = string.Empty;
    public string StreetNumber { get; init; } = string.Empty;
    public string Phone { get; init; } = string.Empty;
    public string Email { get; init; } = string.Empty;
    public string VatRegistrationNumber { get; init; } = string.Empty;
    /// <summary>
    /// "M" (monthly) or "Y" (yearly) arrears ageing; "Y" when not set.
    /// </summary>
    public string MonthlyOrYearly { get; init; } = "Y";
}
