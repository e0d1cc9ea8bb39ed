namespace Telvonex.Dalrofen.Modules.Receipting.Persistence;

/// <summary>
/// Repository for expenditure voucher operations.
/// </summary>
public interface IExpenditureRepository
{
    /// <summary>
    /// Validates if a GL account exists in the general ledger.
    /// </summary>
    /// <param name="glAccountNumber">GL account number to validate</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>True if account exists, false otherwise</returns>
    Task<bool> ValidateGLAccountAsync(decimal glAccountNumber, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets the VAT percentage for a GL account.
    /// </summary>
    /// <param name="glAccountNumber">GL account with expenditure tag</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>VAT percentage (0 if not VAT-applicable)</returns>
    Task<decimal> GetVATPercentageAsync(decimal glAccountNumber, CancellationToken cancellationToken = default);
}
