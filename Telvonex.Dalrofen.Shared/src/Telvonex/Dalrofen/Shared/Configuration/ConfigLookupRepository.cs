namespace Telvonex.Dalrofen.Shared.Configuration;

/// <summary>
/// Cross-cutting reference lookups (operators, machines, companies, currencies).
/// Reads only.
/// </summary>
public interface IConfigLookupRepository
{
    /// <summary>
    /// Each method returns a complete list, with no paging or filtering.
    /// </summary>
    Task<List<LookupItem>> GetOperatorsAsync(CancellationToken ct = default);
    Task<List<LookupItem>> GetMachinesAsync(CancellationToken ct = default);
    Task<List<LookupItem>> GetCompaniesAsync(CancellationToken ct = default);
    Task<List<LookupItem>> GetCurrenciesAsync(CancellationToken ct = default);
}

/// <summary>
/// Exchange-rate lookups by currency code.
/// </summary>
internal interface ICurrencyRateRepository
{
    /// <summary>
    /// This method returns a non-null decimal, while GetDailyRateAsync can return null when there
    /// is no rate for that date.
    /// </summary>
    Task<decimal> GetExchangeRateAsync(string currencyCode, CancellationToken ct = default);
    Task<decimal?> GetDailyRateAsync(string currencyCode, DateTime date, CancellationToken ct = default);
}
