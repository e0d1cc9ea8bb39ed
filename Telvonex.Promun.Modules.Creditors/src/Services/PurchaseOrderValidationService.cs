/*
 * Checks that an invoice's purchase order reference is usable before the invoice is captured. With
 * no order reference it returns null. Otherwise it loads the order, matches supplier and branch
 * against the transaction, and checks status, authorisation and printing. It then compares the
 * running invoiced total with the order total under the configured tolerance rules. The first
 * failing check throws CreditorsValidationException, and an order that passes is returned to the
 * caller.
 */
using Telvonex.Dalrofen.Modules.Creditors.Configuration;
using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;
using Telvonex.Dalrofen.Modules.Creditors.Exceptions;
using Telvonex.Dalrofen.Modules.Creditors.Persistence;

namespace Telvonex.Dalrofen.Modules.Creditors.Services;

/// <summary>
/// Purchase order validation service implementation for Creditors.
/// </summary>
internal class PurchaseOrderValidationService : IPurchaseOrderValidationService
{
    private readonly IPurchaseOrderRepository _poRepository;
    private readonly IBusinessRulesService _businessRules;

    /// <summary>
    /// Initializes a new instance of the PurchaseOrderValidationService class.
    /// </summary>
    public PurchaseOrderValidationService(IPurchaseOrderRepository poRepository, IBusinessRulesService businessRules)
    {
        _poRepository = poRepository ?? throw new ArgumentNullException(nameof(poRepository));
        _businessRules = businessRules ?? throw new ArgumentNullException(nameof(businessRules));
    }

    /// <inheritdoc />
    public async Task<PurchaseOrder?> ValidatePurchaseOrderAsync(
        string? orderType,
        int? orderNumber,
        decimal creditorAccount,
        int branchCode,
        string batchType,
        decimal invoiceAmount,
        AuthorizationOverride? authOverride,
        CancellationToken cancellationToken = default)
    {
        // Skip if not using purchase order
        if (string.IsNullOrEmpty(orderType) || orderNumber == null || orderNumber.Value == 0)
            return null;

        // Integration only has to be enabled when an order is actually referenced; transactions
        // without one return before reaching this check.
        if (!_businessRules.EnablePurchaseOrderIntegration)
            throw new CreditorsValidationException("Purchase order integration is not enabled");

        var po = await _poRepository.GetPurchaseOrderAsync(orderNumber.Value, orderType, cancellationToken);
        if (po == null)
            throw new CreditorsValidationException($"Purchase order {orderNumber} of type {orderType} not found");

        // Validate matching
        if (po.SupplierAccount != creditorAccount)
            throw new CreditorsValidationException(
                $"Purchase order supplier {po.SupplierAccount} does not match creditor {creditorAccount}");

        if (po.BranchCode != branchCode)
            throw new CreditorsValidationException(
                $"Purchase order branch {po.BranchCode} does not match batch branch {branchCode}");

        if (po.InvoiceStatus == "x")
            throw new CreditorsValidationException($"Purchase order {orderNumber} is cancelled");

        // A completed order still accepts a credit note, but only when the batch type is exactly
        // "CreditNote" in this casing.
        if (po.InvoiceStatus == "c" && batchType != "CreditNote")
            throw new CreditorsValidationException($"Purchase order {orderNumber} is already complete");

        if (string.IsNullOrEmpty(po.AuthorisationCode))
            throw new CreditorsValidationException($"Purchase order {orderNumber} is not authorized");

        if (!po.IsPrinted)
            throw new CreditorsValidationException($"Purchase order {orderNumber} has not been printed");

        // Validate amount
        var totalInvoiced = await _poRepository.GetTotalInvoicedAmountAsync(orderNumber.Value, orderType, cancellationToken);
        var totalOrderAmount = await _poRepository.GetTotalOrderAmountAsync(orderNumber.Value, orderType, cancellationToken);
        // This is positive when the invoice would push invoicing past the order total: 800 already
        // invoiced plus a 300 invoice against a 1000 order gives 100.
        var amountDifference = totalInvoiced + invoiceAmount - totalOrderAmount;

        // All four conditions must hold to reject the invoice. With a maximum difference of 50,
        // the 100 above throws unless an override is given. If authorization is not required or
        // tolerance is disabled, any overrun is accepted.
        if (_businessRules.OrderAmountToleranceEnabled &&
            amountDifference > _businessRules.OrderAmountToleranceMaxDifference &&
            _businessRules.OrderAmountToleranceAuthorizationRequired &&
            authOverride == null)
        {
            throw new CreditorsValidationException(
                $"Invoice amount exceeds order amount by {amountDifference:C}. Authorization required.");
        }

        return po;
    }
}
