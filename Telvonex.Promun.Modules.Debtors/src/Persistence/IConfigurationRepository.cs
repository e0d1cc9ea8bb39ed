/*
 * Contract for reading company-level settings for the debtors module: company configuration, named
 * parameters, currency codes and rates, billing cycles and period due dates. Every member is
 * asynchronous and takes an optional cancellation token.
 */
using Telvonex.Dalrofen.Modules.Debtors.Domain.Enquiry;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;

namespace Telvonex.Dalrofen.Modules.Debtors.Persistence;

internal interface IConfigurationRepository
{
    Task<CompanyConfiguration> GetCompanyConfigurationAsync(CancellationToken cancellationToken = default);
    /// <summary>
    /// These nullable return types let a lookup yield null, so callers must handle a missing value.
    /// </summary>
    Task<string?> GetParameterValueAsync(string label, CancellationToken cancellationToken = default);
    Task<string?> GetBaseCurrencyCodeAsync(CancellationToken cancellationToken = default);
    Task<IReadOnlyList<CurrencyRateInfo>> GetAllCurrencyRatesAsync(CancellationToken cancellationToken = default);
    Task<BillingCycle> GetCurrentBillingCycleAsync(CancellationToken cancellationToken = default);
    /// <summary>
    /// A caller that passes no count requests 12 billing periods.
    /// </summary>
    Task<IReadOnlyList<BillingCycle>> GetBillingPeriodsAsync(int count = 12, CancellationToken cancellationToken = default);
    Task<BillingCycle> GetLatestBillingPeriodAsync(CancellationToken cancellationToken = default);
    Task<DateTime?> GetDueDateForPeriodAsync(int period, CancellationToken cancellationToken = default);
    Task<List<string>> ValidateConfigurationAsync(CancellationToken cancellationToken = default);
}
