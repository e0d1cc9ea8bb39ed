using System;
using System.Globalization;
using Telvonex.Dalrofen.GrpcService.Common;

namespace Telvonex.Dalrofen.GrpcService.Services.Mappers;

/// <summary>
/// Provides standardized mapping between decimal values and protobuf Money messages.
/// Ensures consistent currency and precision handling across all gRPC services.
/// </summary>
public static class MoneyMapper
{
    /// <summary>
    /// Default currency from system configuration (System.DefaultCurrencyCode), falling back to "ZWG".
    /// </summary>
    private static readonly string DefaultCurrency = Shared.Configuration.ConfigRegistry.GetStringDefault("System.DefaultCurrencyCode", "ZWG");

    /// <summary>
    /// Converts a decimal amount to a protobuf Money message.
    /// </summary>
    /// <param name="amount">The amount to convert. Can be positive, negative, or zero.</param>
    /// <param name="currency">Optional currency code. Defaults to the configured default currency.</param>
    /// <returns>A Money message with amounts formatted to 2 decimal places.</returns>
    public static Money ToProtoMoney(decimal amount, string? currency = null)
    {
        // Invariant culture keeps the decimal point a dot whatever the server locale. "F2" rounds
        // to two places, so 10.005 goes out as "10.01" and the extra precision is lost. A null
        // currency falls back to the default read once when the type is initialised, so changing
        // the setting needs a restart.
        return new Money
        {
            Amount = amount.ToString("F2", CultureInfo.InvariantCulture),
            Currency = currency ?? DefaultCurrency
        };
    }

    /// <summary>
    /// Extracts the decimal amount from a protobuf Money message.
    /// </summary>
    /// <param name="money">The Money message to convert. Cannot be null.</param>
    /// <returns>The decimal representation of the monetary amount.</returns>
    /// <exception cref="ArgumentNullException">Thrown when <paramref name="money"/> is null.</exception>
    /// <exception cref="ArgumentException">Thrown when the amount string is empty or not a valid number.</exception>
    public static decimal FromProtoMoney(Money money)
    {
        if (money == null)
            throw new ArgumentNullException(nameof(money));

        if (string.IsNullOrWhiteSpace(money.Amount))
            throw new ArgumentException("Money amount cannot be null or empty", nameof(money));

        // Only a leading sign and a decimal point are allowed. Thousands separators, exponents and
        // surrounding whitespace all fail, so "1,000.00" and " 5" are rejected with
        // ArgumentException.
        if (!decimal.TryParse(money.Amount, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, 
            CultureInfo.InvariantCulture, out decimal result))
        {
            throw new ArgumentException($"Invalid money amount: '{money.Amount}'", nameof(money));
        }

        return result;
    }

    /// <summary>
    /// Converts a nullable decimal to a protobuf Money message.
    /// Returns null if the source value is null.
    /// </summary>
    /// <param name="amount">The nullable amount to convert.</param>
    /// <param name="currency">Optional currency code. Defaults to the configured default currency.</param>
    /// <returns>A Money message or null.</returns>
    public static Money? ToProtoMoneyNullable(decimal? amount, string? currency = null)
    {
        // Null maps to null so an optional money field can stay unset instead of becoming "0.00".
        return amount.HasValue ? ToProtoMoney(amount.Value, currency) : null;
    }

    /// <summary>
    /// Converts a nullable protobuf Money message to a nullable decimal.
    /// Returns null if the Money message is null.
    /// </summary>
    /// <param name="money">The nullable Money message to convert.</param>
    /// <returns>A decimal value or null.</returns>
    public static decimal? FromProtoMoneyNullable(Money? money)
    {
        // A present message with an empty or malformed amount still throws; only a null message
        // yields null.
        return money != null ? FromProtoMoney(money) : null;
    }
}
