/*
 * Checks and normalizes receipts before processing. Some checks return a list of messages and
 * others return nothing, while currency policy and field normalization return a receipt.
 */
using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;
using Telvonex.Dalrofen.Modules.Receipting.Persistence;
using Telvonex.Dalrofen.Shared.Exceptions;

namespace Telvonex.Dalrofen.Modules.Receipting.Services;

/// <summary>
/// Service for validating receipt data before processing.
/// </summary>
internal interface IReceiptValidationService
{
    Task<IReadOnlyList<string>> ValidateReceiptAsync(Receipt receipt, CancellationToken cancellationToken = default);
    Task ValidateHeaderAsync(Receipt receipt, CancellationToken cancellationToken = default);
    Task ValidatePaymentDetailsAsync(PaymentDetails paymentDetails, decimal totalAmount, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<string>> ValidateAllocationsAsync(List<Allocation> allocations, string operatorCode, string? paymentType, CancellationToken cancellationToken = default);
    /// <summary>
    /// Returns a Receipt, so callers should carry on with the returned value rather than assume the
    /// argument was updated in place.
    /// </summary>
    Task<Receipt> ApplyCurrencyPolicyAsync(Receipt receipt, CancellationToken cancellationToken = default);
    Task<Receipt> ValidateAndNormalizeFieldsAsync(Receipt receipt, CancellationToken cancellationToken = default);
}
