using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;
using System.Data;

namespace Telvonex.Dalrofen.Modules.Receipting.Persistence;

/// <summary>
/// Stores, finds and posts receipts. Most write methods can run inside a transaction supplied by
/// the caller.
/// </summary>
public interface IReceiptingRepository
{
    #region Query Operations - Get Methods

    /// <summary>
    /// Gets receipts by composite key
    /// </summary>
    Task<Receipt?> GetByCompositeKeyAsync(int machineNumber, int receiptNumber, DateTime receiptDate, decimal account);

    /// <summary>
    /// Get receipt by RRN
    /// </summary>
    Task<Receipt?> GetByRrnAsync(string rrn);

    /// <summary>
    /// Get receipt by internal receiptId
    /// </summary>
    Task<Receipt?> GetByReceiptIdAsync(string receiptId);

    /// <summary>
    /// Get receipt by PaymentProviderReference
    /// </summary>
    Task<Receipt?> GetByPaymentProviderReferenceAsync(string paymentProviderReference);

    /// <summary>
    /// Get receipts by machine number and date
    /// </summary>
    Task<List<Receipt>> GetByMachineAndDateAsync(int machineNumber, DateTime receiptDate);

    /// <summary>
    /// Get receipts by consumer account and date range
    /// </summary>
    Task<List<Receipt>> GetByAccountAndDateRangeAsync(decimal account, DateTime fromDate, DateTime toDate);

    #endregion

    #region State-Changing Operations - Create Methods

    /// <summary>
    /// Creates a complete receipt with all allocations
    /// </summary>
    Task<ReceiptResult> CreateReceiptAsync(Receipt receipt, CancellationToken cancellationToken = default);

    /// <summary>
    /// Creates receipt using provided connection and transaction (for distributed operations like SAGA)
    /// </summary>
    Task<ReceiptResult> CreateReceiptAsync(
        Receipt receipt,
        IDbConnection connection,
        IDbTransaction transaction,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Synchronizes a provisional receipt during SAGA execution.
    /// </summary>
    Task<ReceiptResult> SyncReceiptAsync(Receipt receipt, CancellationToken cancellationToken = default);

    /// <summary>
    /// Persists a fully populated receipt record.
    /// </summary>
    Task<ReceiptResult> PersistReceiptAsync(Receipt receipt, CancellationToken cancellationToken = default);

    /// <summary>
    /// Generates identifiers for a receipt
    /// </summary>
    Task<Receipt> GenerateReceiptIdentifiersAsync(Receipt receipt, CancellationToken cancellationToken = default);

    /// <summary>
    /// Marks receipt as posted
    /// </summary>
    Task<int> MarkReceiptPostedAsync(int machineNumber, DateTime receiptDate, int receiptNumber, decimal linkNo, CancellationToken cancellationToken = default);

    /// <summary>
    /// Checks if receipt is posted
    /// </summary>
    Task<bool> IsReceiptPostedAsync(int machineNumber, DateTime receiptDate, int receiptNumber, CancellationToken cancellationToken = default);

    /// <summary>
    /// Finds a receipt by RRN
    /// </summary>
    Task<Receipt?> FindByRrnAsync(string rrn, CancellationToken cancellationToken = default);

    /// <summary>
    /// Finds a receipt by RRN within an existing transaction
    /// </summary>
    Task<Receipt?> FindByRrnAsync(string rrn, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default);

    /// <summary>
    /// Finds a receipt by ReceiptId
    /// </summary>
    Task<Receipt?> FindByReceiptIdAsync(string receiptId, CancellationToken cancellationToken = default);

    #endregion

    #region Validation Operations

    /// <summary>
    /// Validates operator code
    /// </summary>
    Task<bool> ValidateOperatorAsync(string operatorCode, CancellationToken cancellationToken = default);

    /// <summary>
    /// Validates machine number
    /// </summary>
    Task<bool> ValidateMachineAsync(int machineNo, CancellationToken cancellationToken = default);

    /// <summary>
    /// Validates income code
    /// </summary>
    Task<bool> ValidateIncomeCodeAsync(string incomeCode, CancellationToken cancellationToken = default);

    /// <summary>
    /// Validates daily control exists for machine and date
    /// </summary>
    Task<bool> ValidateDailyControlAsync(int machineNo, DateTime receiptDate, CancellationToken cancellationToken = default);

    /// <summary>
    /// Creates daily control record if it doesn't exist
    /// </summary>
    Task CreateDailyControlIfNeededAsync(int machineNo, DateTime receiptDate, CancellationToken cancellationToken = default);

    #endregion

    #region Cheque Details Operations

    /// <summary>
    /// Generates next receipt number for machine
    /// </summary>
    Task<int> GenerateNextReceiptNumberAsync(int machineNo, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default);

    /// <summary>
    /// Creates cheque detail record for cheque tender type
    /// </summary>
    Task CreateChequeRecordAsync(Receipt receipt, int receiptNumber, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default);

    /// <summary>
    /// Creates prepaid token records for prepaid meter payments
    /// </summary>
    Task CreatePrepaidTokensAsync(Receipt receipt, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default);

    #endregion

    #region Job Balance Operations

    /// <summary>
    /// Updates job balances from the allocations of this receipt.
    /// </summary>
    Task UpdateJobBalancesAsync(Receipt receipt, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default);

    #endregion
}
