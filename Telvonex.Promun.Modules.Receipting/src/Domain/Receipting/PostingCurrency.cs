using Telvonex.Dalrofen.Shared.Configuration;

namespace Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;

/// <summary>
/// The currency provenance of a receipt for ledger posting, as three fields:
/// <list type="bullet">
///   <item><term>CurrencyCode</term> the tender code; the entity's base
///   currency when the receipt carries none.</item>
///   <item><term>CurrencyUnitsPerBase</term> the receipt's exchange rate
///   (decimal.One when tendered in base or when no rate is set).</item>
///   <item><term>CurrencyAmount</term> the tendered amount when tender is a
///   foreign code; the base amount when tender is the base currency.</item>
/// </list>
/// </summary>
internal static class PostingCurrency
{
    public static (string code, decimal rate, decimal currencyAmount) Provenance(
        Receipt receipt,
        decimal baseAmount,
        decimal tenderAmount,
        DebtorsCurrencyContext currency)
    {
        var code = ResolveCode(receipt, currency);
        // The receipt rate while one is set, otherwise 1. A base-currency
        // tender always reports a rate of 1 and the base amount.
        var rate = receipt.ExchangeRate > 0m ? receipt.ExchangeRate : 1m;
        // The rate is computed first but discarded for base tenders.
        return IsBase(code, currency)
            ? (code, 1m, baseAmount)
            : (code, rate, tenderAmount);
    }

    public static (string code, decimal rate, decimal currencyAmount) Provenance(
        Receipt receipt,
        DebtorsCurrencyContext currency)
        => Provenance(receipt, receipt.TotalAmount, TenderTotal(receipt, currency), currency);

    /// <summary>
    /// The whole tendered amount of the receipt, which <see cref="TenderShare"/>
    /// then apportions. For a base-currency tender this is the receipt total;
    /// otherwise it is the sum of the lines' currency amounts. A non-base
    /// receipt with a non-zero total but no tendered amount on its lines is a
    /// defect and throws.
    /// </summary>
    public static decimal TenderTotal(Receipt receipt, DebtorsCurrencyContext currency)
    {
        if (IsBase(ResolveCode(receipt, currency), currency))
        {
            return receipt.TotalAmount;
        }

        var tendered = receipt.Lines.Sum(l => l.CurrencyAmount);
        // A zero total with zero tender is allowed and yields all-zero shares.
        if (tendered == 0m && receipt.TotalAmount != 0m)
        {
            throw new InvalidOperationException(
                $"Receipt {receipt.ReceiptNumber} is in {receipt.CurrencyCode} but carries no tendered amount; "
                + "the currency policy must run before posting.");
        }

        return tendered;
    }

    /// <summary>
    /// Apportions one tendered amount across base-currency parts in proportion
    /// to each part. Shares are truncated to cents and the remaining cents go to
    /// the parts with the largest truncation, so the shares sum exactly to the
    /// tender. All shares are zero when the base total or the tender is zero.
    /// </summary>
    public static IReadOnlyList<decimal> TenderShares(
        decimal tenderTotal,
        IReadOnlyList<decimal> baseParts)
    {
        if (baseParts.Count == 0)
        {
            return Array.Empty<decimal>();
        }

        var baseTotal = baseParts.Sum();
        if (baseTotal == 0m || tenderTotal == 0m)
        {
            return new decimal[baseParts.Count];
        }

        var exact = baseParts.Select(p => tenderTotal * p / baseTotal).ToArray();
        // Truncating toward zero keeps every share at or under its exact value in magnitude, so
        // the leftover cents always carry the sign of the tender and are handed out one at a time.
        var floored = exact.Select(e => Math.Round(e, 2, MidpointRounding.ToZero)).ToArray();
        // The difference is a whole number of cents only when the tender has at most two decimals;
        // rounding here absorbs any finer residue.
        var remainderCents =
            (int)Math.Round((tenderTotal - floored.Sum()) * 100m, 0, MidpointRounding.AwayFromZero);
        var oneCent = remainderCents < 0 ? -0.01m : 0.01m;
        // Parts that lost the most to truncation get the extra cents first, with ties going to the
        // earlier index so the result is deterministic. For example, 10.00 over three equal parts
        // truncates to 3.33 each, and the one spare cent goes to index 0, giving 3.34, 3.33, 3.33.
        var order = Enumerable.Range(0, exact.Length)
            .OrderByDescending(i => Math.Abs(exact[i] - floored[i]))
            .ThenBy(i => i)
            .ToList();
        for (var step = 0; step < Math.Abs(remainderCents); step++)
        {
            // The modulo only matters if the remainder exceeds the part count; in the ordinary
            // case each part gets at most one cent.
            floored[order[step % order.Count]] += oneCent;
        }

        return floored;
    }

    public static decimal TenderShare(
        Receipt receipt,
        decimal baseAmount,
        DebtorsCurrencyContext currency)
        => TenderShares(
               TenderTotal(receipt, currency),
               [ baseAmount, receipt.TotalAmount - baseAmount ])[0];

    /// <summary>
    /// A blank or whitespace code counts as base currency.
    /// </summary>
    private static string ResolveCode(Receipt receipt, DebtorsCurrencyContext currency)
        => string.IsNullOrWhiteSpace(receipt.CurrencyCode)
            ? currency.DebtorsBaseCurrency
            : receipt.CurrencyCode;

    private static bool IsBase(string code, DebtorsCurrencyContext currency)
        => string.Equals(code, currency.DebtorsBaseCurrency, StringComparison.OrdinalIgnoreCase);
}
