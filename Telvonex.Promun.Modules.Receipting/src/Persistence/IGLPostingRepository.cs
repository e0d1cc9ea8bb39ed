using System.Data;

namespace Telvonex.Dalrofen.Modules.Receipting.Persistence;

/// <summary>
/// Repository for general ledger posting operations.
/// </summary>
public interface IGLPostingRepository
{
    /// <summary>
    /// Gets the VAT percentage for a GL account
    /// </summary>
    /// <param name="glAccountNumber">GL account</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>VAT percentage (0 if not VAT-applicable)</returns>
    Task<decimal> GetVATPercentageAsync(decimal glAccountNumber, CancellationToken cancellationToken = default);

    /// <summary>
    /// Creates a GL transaction record
    /// </summary>
    /// <param name="accountNumber">GL account number</param>
    /// <param name="period">Financial period code</param>
    /// <param name="amount">Amount to post</param>
    /// <param name="description">Transaction description</param>
    /// <param name="linkNo">Link number to original source</param>
    /// <param name="transactionDate">Transaction date</param>
    /// <param name="source">Source program name</param>
    /// <param name="connection">Database connection</param>
    /// <param name="transaction">Database transaction</param>
    /// <param name="currencyCode">Currency code (optional)</param>
    /// <param name="exchangeRate">Exchange rate (optional)</param>
    /// <param name="currencyAmount">Amount in foreign currency (optional)</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>Created GL transaction ID</returns>
    Task<int> CreateGLTransactionAsync(
        decimal accountNumber,
        int period,
        decimal amount,
        string description,
        decimal linkNo,
        DateTime transactionDate,
        string source,
        IDbConnection connection,
        IDbTransaction transaction,
        string currencyCode = "",
        decimal exchangeRate = 0,
        decimal currencyAmount = 0,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Updates GL balance for period
    /// </summary>
    /// <param name="accountNumber">GL account number</param>
    /// <param name="financialYear">Financial year number</param>
    /// <param name="monthInYear">Month number</param>
    /// <param name="amountToAdd">Amount to add</param>
    /// <param name="connection">Database connection</param>
    /// <param name="transaction">Database transaction</param>
    /// <param name="cancellationToken">Cancellation token</param>
    Task UpdateGLBalanceAsync(
        decimal accountNumber,
        int financialYear,
        int monthInYear,
        decimal amountToAdd,
        IDbConnection connection,
        IDbTransaction transaction,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Calculates financial period code from transaction date
    /// </summary>
    /// <param name="transactionDate">Transaction date</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>Period code</returns>
    Task<int> CalculateFinancialPeriodAsync(DateTime transactionDate, CancellationToken cancellationToken = default);

    /// <summary>
    /// Calculates financial year number from transaction date
    /// </summary>
    /// <param name="transactionDate">Transaction date</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>Financial year number</returns>
    Task<int> CalculateFinancialYearAsync(DateTime transactionDate, CancellationToken cancellationToken = default);

    /// <summary>
    /// Calculates month in year number from transaction date
    /// </summary>
    /// <param name="transactionDate">Transaction date</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>Month in year</returns>
    Task<int> CalculateFinancialMonthAsync(DateTime transactionDate, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets next sequence number for GL record in batch
    /// </summary>
    /// <param name="accountNumber">GL account number</param>
    /// <param name="period">Financial period</param>
    /// <param name="connection">Database connection</param>
    /// <param name="transaction">Database transaction</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>Next sequence number</returns>
    Task<int> GetNextRecordNumberAsync(
        decimal accountNumber,
        int period,
        IDbConnection connection,
        IDbTransaction transaction,
        CancellationToken cancellationToken = default);
}
