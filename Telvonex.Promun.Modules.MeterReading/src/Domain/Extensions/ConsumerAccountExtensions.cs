using Telvonex.Dalrofen.Modules.MeterReading.Domain.Builders;
using Telvonex.Dalrofen.Modules.MeterReading.Domain.MeterReading;

namespace Telvonex.Dalrofen.Modules.MeterReading.Domain.Extensions;

/// <summary>
/// Extension methods for ConsumerAccount object creation
/// Enables enhanced .With() syntax while maintaining creation-focused approach
/// </summary>
public static class ConsumerAccountExtensions
{
    /// <summary>
    /// Creates a ConsumerAccountBuilder from an existing ConsumerAccount
    /// Enables .With() syntax for creating modified copies
    /// </summary>
    /// <param name="account">The original account to base builder on</param>
    /// <returns>A new ConsumerAccountBuilder with existing values</returns>
    public static ConsumerAccountBuilder With(this MeterReading.ConsumerAccount account)
    {
        // Every helper below goes through this builder and ends with Build(), returning a new
        // account and leaving the original unchanged.
        return new ConsumerAccountBuilder(account);
    }

    /// <summary>
    /// Convenience method for creating an active account
    /// </summary>
    /// <param name="account">The original account to base modification on</param>
    /// <returns>A new ConsumerAccount with Active status</returns>
    public static MeterReading.ConsumerAccount AsActive(this MeterReading.ConsumerAccount account)
    {
        return account.With().AsActive().Build();
    }

    /// <summary>
    /// Convenience method for creating a finalized account
    /// </summary>
    /// <param name="account">The original account to base modification on</param>
    /// <returns>A new ConsumerAccount with Finalised status</returns>
    public static MeterReading.ConsumerAccount AsFinalized(this MeterReading.ConsumerAccount account)
    {
        return account.With().AsFinalized().Build();
    }

    /// <summary>
    /// Convenience method for creating an account pending finalization
    /// </summary>
    /// <param name="account">The original account to base modification on</param>
    /// <returns>A new ConsumerAccount with FinalisePending status</returns>
    public static MeterReading.ConsumerAccount AsPendingFinalization(this MeterReading.ConsumerAccount account)
    {
        return account.With().AsPendingFinalization().Build();
    }

    /// <summary>
    /// Creates an account with different address while preserving other values
    /// </summary>
    /// <param name="account">The original account to base modification on</param>
    /// <param name="streetNumber">New street number (can be null)</param>
    /// <param name="streetName">New street name (can be null)</param>
    /// <returns>A new ConsumerAccount with the updated address</returns>
    public static MeterReading.ConsumerAccount WithAddress(this MeterReading.ConsumerAccount account,
        string streetNumber, string streetName)
    {
        // The parameters are non-nullable strings, though the documentation says they can be null;
        // what the builder stores for null is decided there.
        return account.With().WithAddress(streetNumber, streetName).Build();
    }

    /// <summary>
    /// Creates an account with a different company ID while preserving other values
    /// </summary>
    /// <param name="account">The original account to base modification on</param>
    /// <param name="company">The new company ID</param>
    /// <returns>A new ConsumerAccount with the updated company</returns>
    public static MeterReading.ConsumerAccount WithCompany(this MeterReading.ConsumerAccount account, int company)
    {
        return account.With().WithCompany(company).Build();
    }

    /// <summary>
    /// Gets the full address string for this account
    /// </summary>
    /// <param name="account">The account to extract address from</param>
    /// <returns>Combined street number and name, trimmed</returns>
    public static string GetFullAddress(this MeterReading.ConsumerAccount account)
    {
        // Trim removes the joining space when one part is empty or null, for example a number "12"
        // with a null name gives "12".
        return $"{account.StreetNumber} {account.StreetName}".Trim();
    }

    /// <summary>
    /// Determines if the account has complete address information
    /// </summary>
    /// <param name="account">The account to check</param>
    /// <returns>True if both street number and name are populated</returns>
    public static bool HasCompleteAddress(this MeterReading.ConsumerAccount account)
    {
        // Both parts must hold a non-whitespace character; a blank street number alone makes the
        // address incomplete.
        return !string.IsNullOrWhiteSpace(account.StreetNumber) &&
               !string.IsNullOrWhiteSpace(account.StreetName);
    }
}
