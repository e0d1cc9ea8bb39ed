namespace Telvonex.Dalrofen.Modules.Receipting.Services.Configuration;

/// <summary>
///     Service for calculating PROMUN financial periods from transaction dates.
/// </summary>
internal interface IFinancialPeriodService
{
    /// <summary>
    ///     Calculates the financial period for a given transaction date.
    /// </summary>
    /// <param name="transactionDate">The date of the transaction to calculate the period for</param>
    /// <param name="cancellationToken">Cancellation token for async operation</param>
    /// <returns>Financial period information for the date</returns>
    Task<FinancialPeriodInfo> CalculatePeriodAsync(DateTime transactionDate,
        CancellationToken cancellationToken = default);

    /// <summary>
    ///     Checks if a financial period is open (available for posting).
    /// </summary>
    /// <param name="period">The period number to check</param>
    /// <param name="cancellationToken">Cancellation token for async operation</param>
    /// <returns>True if the period is open, false otherwise</returns>
    Task<bool> IsPeriodOpenAsync(int period, CancellationToken cancellationToken = default);

    /// <summary>
    ///     Validates that a transaction date falls within an open financial period.
    /// </summary>
    /// <param name="transactionDate">The transaction date to validate</param>
    /// <param name="cancellationToken">Cancellation token for async operation</param>
    /// <returns>Task completing when validation passes</returns>
    Task ValidatePeriodIsOpenAsync(DateTime transactionDate, CancellationToken cancellationToken = default);

    /// <summary>
    ///     Reloads the financial calendar configuration.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token for async operation</param>
    /// <returns>Task completing when reload is complete</returns>
    Task ReloadConfigurationAsync(CancellationToken cancellationToken = default);
}
