using Telvonex.Dalrofen.Shared.Configuration;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.Receipting.Services.Posting;

/// <summary>
/// Converts a debtors-base amount into the ledger's home currency.
/// Both rates are the daily rates of the same date, taken from the rate table configured in
/// the <see cref="DebtorsCurrencyContext"/>, so the conversion is "of that day" on both sides.
/// A missing or non-positive rate is never guessed: the conversion fails instead.
/// </summary>
internal sealed class LedgerCurrencyConverter : ILedgerCurrencyConverter
{
    private readonly IDebtorsCurrencyContextProvider _currencyContext;
    private readonly ICurrencyRateRepository _rates;
    private readonly ILogger<LedgerCurrencyConverter> _logger;

    public LedgerCurrencyConverter(
        IDebtorsCurrencyContextProvider currencyContext,
        ICurrencyRateRepository rates,
        ILogger<LedgerCurrencyConverter> logger)
    {
        _currencyContext = currencyContext ?? throw new ArgumentNullException(nameof(currencyContext));
        _rates = rates ?? throw new ArgumentNullException(nameof(rates));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public async Task<LedgerConversion> ToLedgerAsync(decimal debtorsAmount, DateTime date, CancellationToken cancellationToken = default)
    {
        var currency = await _currencyContext.GetAsync(cancellationToken);
        var debtors = currency.DebtorsBaseCurrency;
        var ledger = currency.LedgerBaseCurrency;

        // Identity: no ledger configured (single-currency shops keep today's behaviour) or the
        // debtors already trade in the ledger's currency.
        if (string.IsNullOrWhiteSpace(ledger) || string.Equals(debtors, ledger, StringComparison.OrdinalIgnoreCase))
            return new LedgerConversion(debtorsAmount, debtorsAmount, 1m, debtors, Converted: false);

        // Both rates must exist for the same date; either missing throws before anything is
        // posted.
        var debtorsRate = await RequireRateAsync(debtors, date, currency, cancellationToken);
        var ledgerRate = await RequireRateAsync(ledger, date, currency, cancellationToken);

        // Cross rate in ledger units per debtors unit: priceInBase(debtors) / priceInBase(ledger).
        var crossRate = currency.ToBasePerUnit(debtorsRate) / currency.ToBasePerUnit(ledgerRate);
        // Converted amount is rounded to cents half away from zero; e.g. 100.005 becomes 100.01.
        var ledgerAmount = Math.Round(debtorsAmount * crossRate, 2, MidpointRounding.AwayFromZero);

        _logger.LogDebug("Ledger conversion on {Date}: {DebtorsAmount} {Debtors} -> {LedgerAmount} {Ledger} at {Cross} ({Source})",
            date.Date, debtorsAmount, debtors, ledgerAmount, ledger, crossRate, currency.RateSource);

        // The stored cross rate is rounded to four places for display, while the ledger amount
        // above used the unrounded rate.
        return new LedgerConversion(ledgerAmount, debtorsAmount, Math.Round(crossRate, 4, MidpointRounding.AwayFromZero), debtors, Converted: true);
    }

    // No fallback and no last-known-rate walk: a guessed rate posts the ledger wrong. Fail loudly
    // with the quote needed; which table to load comes from the context, so the missing-rate path
    // names the right one.
    private async Task<decimal> RequireRateAsync(string currencyCode, DateTime date, DebtorsCurrencyContext currency, CancellationToken ct)
    {
        var rate = await _rates.GetDailyRateAsync(currencyCode, date, ct);
        // Zero or negative rates are rejected as well as missing ones, which also keeps the
        // cross-rate division from dividing by zero.
        if (rate is null or <= 0)
            throw new InvalidOperationException(
                $"No {currency.RateTableName} rate for {currencyCode} on {date:yyyy-MM-dd}; cannot convert {currency.DebtorsBaseCurrency} to {currency.LedgerBaseCurrency} for the GL. " +
                "Load the day's rate before posting - a guessed rate misprices the ledger and nothing afterwards can tell.");
        return rate.Value;
    }
}

internal sealed record LedgerConversion(decimal LedgerAmount, decimal DebtorsAmount, decimal CrossRate, string DebtorsCurrency, bool Converted);
