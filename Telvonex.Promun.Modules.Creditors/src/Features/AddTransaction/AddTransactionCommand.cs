/*
 * Input for AddTransactionHandler. Nullable fields are optional, and the handler stores empty
 * strings or 0 for them. Both dates are reduced to their date part. A non-null
 * AuthorizationOverride marks the transaction unauthorised and supplies its override reason.
 */
using System;
using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

namespace Telvonex.Dalrofen.Modules.Creditors.Features.AddTransaction;

internal class AddTransactionCommand
{
    public int BatchNumber { get; set; }
    public decimal CreditorAccountNumber { get; set; }
    public string InvoiceNumber { get; set; } = string.Empty;
    public DateTime InvoiceDate { get; set; }
    public DateTime DateReceived { get; set; }
    public decimal Amount { get; set; }
    public string? PurchaseOrderType { get; set; }
    public int? PurchaseOrderNumber { get; set; }
    public int? Terms { get; set; }
    public decimal? DiscountPercentage { get; set; }
    public bool IsOnHold { get; set; }
    public string? Reference { get; set; }
    public string? Description { get; set; }
    public string IdempotencyKey { get; set; } = string.Empty;
    public AuthorizationOverride? AuthorizationOverride { get; set; }
}
