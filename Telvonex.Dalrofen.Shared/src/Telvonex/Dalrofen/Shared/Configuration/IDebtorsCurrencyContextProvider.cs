namespace Telvonex.Dalrofen.Shared.Configuration;

/// <summary>
/// Supplies the <see cref="DebtorsCurrencyContext"/> used by Debtors pages and view models.
/// </summary>
public interface IDebtorsCurrencyContextProvider
{
    /// <summary>
    /// Builds the currency context that Debtors pages and view models depend on.
    /// </summary>
    Task<DebtorsCurrencyContext> GetAsync(CancellationToken cancellationToken = default);
}
