/*
 * Immutable record of one account's master details for the enquiry screen. String fields default
 * to empty so callers need no null checks; only the last payment date is nullable.
 */
namespace Telvonex.Dalrofen.Modules.Debtors.Domain.Enquiry;

/// <summary>
/// Full account master details for the enquiry screen (from muncmf).
/// </summary>
public record ConsumerEnquiry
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
    public string CellPhone { get; init; } = string.Empty;
    public string Email { get; init; } = string.Empty;
    public string VatRegistrationNumber { get; init; } = string.Empty;
    public string IdNumber { get; init; } = string.Empty;
    public int EmployerCode { get; init; }
    public string EmployeeReferenceNumber { get; init; } = string.Empty;
    /// <summary>
    /// Holds the raw status number, kept alongside the IsActive flag below.
    /// </summary>
    public int ActiveStatus { get; init; }
    /// <summary>
    /// True when the muncmf active code is 1, as for linked accounts.
    /// </summary>
    public bool IsActive { get; init; }
    /// <summary>
    /// Another account number tied to this one; zero when the row holds zero.
    /// </summary>
    public decimal OtherAccountNumber { get; init; }
    public decimal Balance { get; init; }
    public decimal BroughtForwardBalance { get; init; }
    public decimal LastPaymentAmount { get; init; }
    /// <summary>
    /// Null lets the screen show that no payment has been recorded.
    /// </summary>
    public DateTime? LastPaymentDate { get; init; }
    public string LastPaymentReference { get; init; } = string.Empty;
    /// <summary>
    /// Account number used for legal matters, kept apart from AccountNumber.
    /// </summary>
    public decimal LegalAccountNumber { get; init; }
    public string Owner { get; init; } = string.Empty;
    public bool IsStaff { get; init; }
    public int ConsumerCode { get; init; }
    public string FreeDetails { get; init; } = string.Empty;
}
