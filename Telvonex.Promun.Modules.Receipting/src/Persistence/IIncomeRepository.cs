/*
 * Data access for receipt income processing: validating accounts, meters, jobs and employers,
 * reading consumer balances and allocation settings, and writing ledger staging rows and debtor
 * balance, history and master updates. Plain lookups take only a cancellation token. Every write,
 * and the debtor balance, next-sequence and snapshot reads, take the caller's connection and
 * transaction so they can share one unit of work. Through its two base interfaces, one
 * implementation also answers income-code and balance-type existence checks.
 */
using Telvonex.Dalrofen.Modules.Receipting.Domain.Saga;
using System.Data;

namespace Telvonex.Dalrofen.Modules.Receipting.Persistence;

internal interface IIncomeRepository : IIncomeCodeValidator, IBalanceTypeValidator
{
    Task<bool> ValidateConsumerAccountAsync(decimal accountNumber, CancellationToken cancellationToken = default);
    Task<bool> ValidateMeterAsync(string meterNumber, decimal accountNumber, CancellationToken cancellationToken = default);
    Task<bool> ValidateJobAsync(int jobNumber, CancellationToken cancellationToken = default);
    Task<bool> ValidateEmployerAsync(int employerNumber, CancellationToken cancellationToken = default);
    Task<bool> AcceptsChequeAsync(decimal accountNumber, CancellationToken cancellationToken = default);
    Task<bool> HasOutstandingBalanceAsync(int jobNumber, CancellationToken cancellationToken = default);
    Task<List<Domain.Receipting.ConsumerBalance>> GetConsumerBalancesAsync(decimal accountNumber, CancellationToken cancellationToken = default);
    Task<Domain.Receipting.AutoAllocationConfig> GetAutoAllocationConfigAsync(CancellationToken cancellationToken = default);
    Task<(int? ConsumerType, string ConsumerTypeName)> GetConsumerTypeAsync(decimal accountNumber, CancellationToken cancellationToken = default);
    /// <summary>
    /// Returns two separate flags, whether the ledger interface is enabled and whether it uses
    /// staged data, read without a connection and so outside any caller transaction.
    /// </summary>
    Task<(bool IsEnabled, bool UsesStagedData)> GetGeneralLedgerInterfaceAsync(CancellationToken cancellationToken = default);
    /// <summary>
    /// Direction comes from isDebit rather than the amount's sign, and the account is passed as a
    /// string here, unlike the decimal account numbers used elsewhere in this interface.
    /// </summary>
    Task StageGeneralLedgerEntryAsync(
        string account,
        decimal amount,
        bool isDebit,
        decimal linkNo,
        DateTime transactionDate,
        string description,
        string operatorCode,
        IDbConnection connection,
        IDbTransaction transaction,
        CancellationToken cancellationToken = default);

    Task<bool> IsFinalizedWithZeroBalanceAsync(decimal accountNumber, CancellationToken cancellationToken = default);

    // Debtor balance posting methods
    Task<List<DebtorBalance>> GetDebtorBalancesAsync(decimal accountNumber, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default);
    Task UpdateDebtorBalanceAsync(decimal accountNumber, string balanceType, decimal capitalAmount, decimal interestAmount, decimal collectionAmount, decimal vatToReduce, string allocationStrategy, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default);
    /// <summary>
    /// Currency fields default to an empty code and a zero rate and amount, and operatorCode
    /// defaults to empty, so callers posting in base currency can omit them.
    /// </summary>
    Task CreateDebtorTransactionHistoryAsync(decimal accountNumber, DateTime transactionDate, int sequenceNumber, string documentType, string reference, decimal amount, decimal vatAmount, string balanceType, decimal linkNo, int period, int statSeq, decimal glAccountNo, IDbConnection connection, IDbTransaction transaction, string currencyCode = "", decimal exchangeRate = 0, decimal currencyAmount = 0, string operatorCode = "", CancellationToken cancellationToken = default);
    Task CreatePrintTransactionAsync(decimal accountNumber, DateTime transactionDate, int sequenceNumber, string documentType, string reference, decimal amount, decimal vatAmount, string balanceType, int statSeq, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default);
    /// <summary>
    /// Accepts an optional snapshot of the type GetDebtorMasterSnapshotAsync returns, alongside the
    /// payment amount, date and reference.
    /// </summary>
    Task UpdateDebtorMasterAsync(decimal accountNumber, decimal paymentAmount, DateTime paymentDate, string paymentReference, IDbConnection connection, IDbTransaction transaction, DebtorMasterSnapshot? existingSnapshot = null, CancellationToken cancellationToken = default);
    /// <summary>
    /// Both next-sequence reads run on the caller's connection and transaction, so each number is
    /// read inside the same unit of work as the writes that follow.
    /// </summary>
    Task<int> GetNextTdfSequenceAsync(decimal accountNumber, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default);
    Task<int> GetNextThfSequenceAsync(decimal accountNumber, IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default);
    Task<int> GetStatSeqForDocumentTypeAsync(int documentType, CancellationToken cancellationToken = default);
    /// <summary>
    /// These lookups return nullable values, so callers must handle a null bank code, control
    /// account, VAT percentage or allocation account.
    /// </summary>
    Task<int?> GetBankCodeForCurrencyAsync(string incomeCode, string currencyCode, CancellationToken cancellationToken = default);
    Task<decimal?> GetDebtorsControlAccountAsync(string balanceType, CancellationToken cancellationToken = default);
    Task<int?> GetBankCodeFromIncomeCodeAsync(string incomeCode, CancellationToken cancellationToken = default);
    Task<decimal?> GetVatPercentageForIncomeCodeAsync(string incomeCode, CancellationToken cancellationToken = default);
    Task<decimal?> GetIncomeCodeAllocationAccountAsync(string incomeCode, CancellationToken cancellationToken = default);
    Task<DebtorMasterSnapshot?> GetDebtorMasterSnapshotAsync(
        decimal accountNumber,
        IDbConnection connection,
        IDbTransaction transaction,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// The balance type is a string here, while MuntypRowExistsAsync and BalanceTypeExistsAsync
    /// take an int, so callers holding the int form must convert it.
    /// </summary>
    Task UpsertResidualCreditBalanceAsync(
        decimal accountNumber,
        string bmfType,
        decimal creditAmount,
        IDbConnection connection,
        IDbTransaction transaction,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes the snapshot together with the payment date and amount expected on the master row,
    /// inside the caller's transaction.
    /// </summary>
    Task RestoreDebtorMasterAsync(
        DebtorMasterSnapshot snapshot,
        DateTime expectedPayDate,
        decimal expectedPayAmount,
        IDbConnection connection,
        IDbTransaction transaction,
        CancellationToken cancellationToken = default);
    Task<bool> MuntypRowExistsAsync(int bmfType, CancellationToken cancellationToken = default);
}
