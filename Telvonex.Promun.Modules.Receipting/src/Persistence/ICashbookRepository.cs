using System.Data;

namespace Telvonex.Dalrofen.Modules.Receipting.Persistence;

/// <summary>
/// Repository for cashbook transaction operations
/// </summary>
public interface ICashbookRepository
{
    /// <summary>
    /// Creates a cashbook transaction record
    /// </summary>
    /// <param name="bankId">Bank ID</param>
    /// <param name="period">Financial period code</param>
    /// <param name="transactionDate">Transaction date</param>
    /// <param name="amount">Amount to debit</param>
    /// <param name="reference">Reference (receipt number)</param>
    /// <param name="narration">Transaction description</param>
    /// <param name="transactionType">Transaction type</param>
    /// <param name="linkNo">Link number to original receipt</param>
    /// <param name="connection">Database connection</param>
    /// <param name="transaction">Database transaction</param>
    /// <param name="currencyCode">Currency code (optional)</param>
    /// <param name="exchangeRate">Exchange rate (optional)</param>
    /// <param name="currencyAmount">Amount in foreign currency (optional)</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>Created cashbook transaction ID</returns>
    Task<int> CreateCashbookTransactionAsync(
        int bankId,
        int period,
        DateTime transactionDate,
        decimal amount,
        string reference,
        string narration,
        int transactionType,
        decimal linkNo,
        IDbConnection connection,
        IDbTransaction transaction,
        string currencyCode = "",
        decimal exchangeRate = 0,
        decimal currencyAmount = 0,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Updates bank balance
    /// </summary>
    /// <param name="bankId">Bank ID</param>
    /// <param name="amountToAdd">Amount to add</param>
    /// <param name="connection">Database connection</param>
    /// <param name="transaction">Database transaction</param>
    /// <param name="cancellationToken">Cancellation token</param>
    Task UpdateBankBalanceAsync(
        int bankId,
        decimal amountToAdd,
        IDbConnection connection,
        IDbTransaction transaction,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets next sequence number for bank transactions
    /// </summary>
    /// <param name="bankId">Bank ID</param>
    /// <param name="period">Financial period</param>
    /// <param name="connection">Database connection</param>
    /// <param name="transaction">Database transaction</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>Next sequence number</returns>
    Task<int> GetNextSequenceNumberAsync(
        int bankId,
        int period,
        IDbConnection connection,
        IDbTransaction transaction,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves GL account for bank cashbook
    /// </summary>
    /// <param name="bankId">Bank ID</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>GL account number</returns>
    Task<string> GetBankGLAccountAsync(int bankId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves deposit transaction type for bank
    /// </summary>
    /// <param name="bankId">Bank ID</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>Transaction type code</returns>
    Task<int?> GetBankDepositTransactionTypeAsync(int bankId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Checks if cashbook GL interface is enabled
    /// </summary>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>True if enabled</returns>
    Task<bool> GetCashbookInterfaceAsync(CancellationToken cancellationToken = default);
}
