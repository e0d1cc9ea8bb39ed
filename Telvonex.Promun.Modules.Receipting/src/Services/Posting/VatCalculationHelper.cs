/*
 * Provides half-up rounding and VAT extraction from VAT-inclusive amounts. The consumer allocation
 * caps a payment's proportional VAT share at that payment's inclusive VAT.
 */
using System;

namespace Telvonex.Dalrofen.Modules.Receipting.Services.Posting;

/// <summary>Canonical Promun VAT rounding.</summary>
internal static class VatCalculationHelper
{
    public static decimal RoundHalfUp(decimal value, int decimals = 2) =>
        Math.Round(value, decimals, MidpointRounding.AwayFromZero);

    /// <summary>
    /// VAT contained in a VAT-inclusive amount: the exclusive amount
    /// <c>(Amount * 100) / (100 + VAT)</c> is subtracted from <c>Amount</c> and the
    /// difference is rounded half-up.
    /// </summary>
    public static decimal CalculateInclusiveVat(decimal inclusiveAmount, decimal vatPercent)
    {
        if (vatPercent <= 0 || inclusiveAmount == 0)
            return 0m;
        // For example, 115 at 15% gives an exclusive amount of 100 and VAT of 15.00. A negative
        // amount gives negative VAT.
        var ex = inclusiveAmount * 100m / (100m + vatPercent);
        return RoundHalfUp(inclusiveAmount - ex);
    }

    public static decimal CalculateConsumerVatAllocation(
        decimal paymentAllocated,
        decimal balanceBeforePayment,
        decimal vatLiabilityRemaining,
        decimal stdVatPercent)
    {
        // The zero-balance check also prevents the division by zero below.
        if (balanceBeforePayment == 0m || vatLiabilityRemaining <= 0m || paymentAllocated <= 0m)
            return 0m;

        // The one-cent allowance absorbs rounding, and the cap is then lowered to the liability
        // left if that is smaller.
        var proportionalMax = CalculateInclusiveVat(paymentAllocated, stdVatPercent) + 0.01m;
        if (proportionalMax > vatLiabilityRemaining)
            proportionalMax = vatLiabilityRemaining;

        // For example, a payment of 100 against a liability of 30 and a balance of 200 gives a
        // share of 15.00. At 15% this is capped to 13.05, which is the inclusive VAT of 13.04 plus
        // one cent.
        var vatShare = RoundHalfUp(paymentAllocated * vatLiabilityRemaining / balanceBeforePayment);
        if (vatShare > proportionalMax)
            vatShare = proportionalMax;
        if (vatShare > vatLiabilityRemaining)
            vatShare = vatLiabilityRemaining;

        return vatShare;
    }
}
