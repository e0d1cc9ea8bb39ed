namespace Telvonex.Dalrofen.Modules.Debtors.Domain.Enquiry;

/// <summary>
/// An account linked to another through muncmf "other-acc".
/// </summary>
public record LinkedAccount
{
    public decimal AccountNumber { get; init; }
    public string Name { get; init; } = string.Empty;
    public string StreetAddress { get; init; } = string.Empty;
    public decimal Balance { get; init; }
    public bool IsActive { get; init; }
    public decimal ErfNumber { get; init; }
}
