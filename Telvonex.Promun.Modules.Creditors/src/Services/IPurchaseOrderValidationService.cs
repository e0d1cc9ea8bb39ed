using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

namespace Telvonex.Dalrofen.Modules.Creditors.Services;

/// <summary>
/// Checks the purchase order an invoice refers to; null when none is referred to.
/// </summary>
internal interface IPurchaseOrderValidationService
{
    Task<PurchaseOrder?> ValidatePurchaseOrderAsync(
        string? orderType,
        int? orderNumber,
        decimal creditorAccount,
        int branchCode,
        string batchType,
        decimal invoiceAmount,
        AuthorizationOverride? authOverride,
        CancellationToken cancellationToken = default);
}
