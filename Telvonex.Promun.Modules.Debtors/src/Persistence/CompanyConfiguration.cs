/*
 * Holds the company's name, three address lines, postal code and VAT registration number as
 * settable strings, each starting empty rather than null.
 */
namespace Telvonex.Dalrofen.Modules.Debtors.Persistence;

/// <summary>
/// Company details configuration.
/// </summary>
internal class CompanyConfiguration
{
    public string Name { get; set; } = string.Empty;
    public string Address1 { get; set; } = string.Empty;
    public string Address2 { get; set; } = string.Empty;
    public string Address3 { get; set; } = string.Empty;
    public string PostalCode { get; set; } = string.Empty;
    public string VatRegistrationNumber { get; set; } = string.Empty;
}
