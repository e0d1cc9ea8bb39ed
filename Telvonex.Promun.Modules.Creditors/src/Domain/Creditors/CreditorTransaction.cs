namespace Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

/// <summary>
/// Represents a creditor invoice transaction.
/// </summary>
public record CreditorTransaction
{
    // ---- Parent link ----

    public required int Company { get; init; }
    /// <summary>
    /// Company, BatchNumber and TransactionNumber together form the parent link; record equality
    /// compares every property, not just these three.
    /// </summary>
    public required int BatchNumber { get; init; }
    public required int TransactionNumber { get; init; }

    // ---- Creditor account ----

    /// <summary>Creditor account number.</summary>
    public required decimal CreditorAccount { get; init; }

    // ---- Invoice details ----

    public required string InvoiceNumber { get; init; }
    public required DateTime InvoiceDate { get; init; }

    /// <summary>Date the invoice was received.</summary>
    public required DateTime DateReceived { get; init; }

    /// <summary>Invoice amount.</summary>
    public required decimal Amount { get; init; }

    // ---- Linked order (empty/default if no linked order) ----

    public string OrderType { get; init; } = string.Empty;

    /// <summary>Linked order number.</summary>
    public int OrderNumber { get; init; }

    // ---- Discount / payment terms ----

    /// <summary>Number of days for the payment terms. Default is 30 = "pay within 30 days".</summary>
    public int PaymentTerms { get; init; } = 30;

    /// <summary>
    /// Nothing in this record ties this to DiscountAmount; both default to zero and neither is
    /// computed from the other or from Amount.
    /// </summary>
    public decimal DiscountPercentage { get; init; }

    public decimal DiscountAmount { get; init; }

    // ---- Status ----

    public bool IsOnHold { get; init; }

    /// <summary>
    /// Reference and Description default to empty, so they are never null unless set to null.
    /// </summary>
    public string Reference { get; init; } = string.Empty;

    public string Description { get; init; } = string.Empty;

    /// <summary>
    /// Defaults to true, so an entry built without setting this flag counts as authorised.
    /// </summary>
    public bool IsAuthorised { get; init; } = true;

    /// <summary>Reason text when authorisation has been overridden.</summary>
    public string AuthorisationOverrideDescription { get; init; } = string.Empty;
}
