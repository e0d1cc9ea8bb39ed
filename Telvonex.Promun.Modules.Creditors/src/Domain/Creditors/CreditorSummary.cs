/*
 * Reduced creditor record holding the account number, name and supplier details.
 */
namespace Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

public record CreditorSummary {
    public required decimal AccountNumber { get; init; }
    public required string Name { get; init; }
    /// <summary>
    /// These two supplier members have no initializer, so they stay null unless set.
    /// </summary>
    public string SupplierAccountNumber { get; init; }
    public string SupplierInfo { get; init; }
}
