using Telvonex.Dalrofen.Modules.Debtors.Domain.Enquiry;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;

namespace Telvonex.Dalrofen.Modules.Debtors.Persistence;

/// <summary>
/// Repository interface for consumer data access
/// </summary>
internal interface IConsumerRepository
{
    /// <summary>
    /// Account numbers are decimal throughout this module, so every lookup, range bound and
    /// dictionary key uses decimal rather than an integer type.
    /// </summary>
    Task<ConsumerInformation> GetConsumerAccountAsync(decimal accountNumber, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Retrieves all consumers in a specified account range (for bulk statement generation)
    /// </summary>
    Task<List<ConsumerInformation>> GetConsumerAccountsInRangeAsync(
        decimal startAccount, 
        decimal endAccount, 
        CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Returns one record per balance row on the account; the age analysis and balance summary
    /// calculators take this list as their input.
    /// </summary>
    Task<List<BalanceRecord>> GetConsumerBalancesAsync(decimal accountNumber, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Balance types change rarely, so callers load them once per run and pass the list into the
    /// batch processor and age analysis.
    /// </summary>
    Task<List<BalanceType>> GetBalanceTypesAsync(CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Backs the enquiry screen, which is separate from statement generation.
    /// </summary>
    Task<ConsumerEnquiry> GetConsumerEnquiryAsync(decimal accountNumber, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Used by the enquiry service to list accounts that share the same property as this one.
    /// </summary>
    Task<List<LinkedAccount>> GetLinkedAccountsAsync(decimal accountNumber, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets balances for multiple accounts in a single query (batch operation).
    /// Returns dictionary keyed by account number for O(1) lookup.
    /// </summary>
    Task<Dictionary<decimal, List<BalanceRecord>>> GetConsumerBalancesBatchAsync(
        IEnumerable<decimal> accountNumbers, 
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Cursor-based pagination for batch processing (more efficient than row numbers).
    /// Retrieves accounts starting AFTER the last account number processed.
    /// </summary>
    /// <param name="startAccount">Start of account range (inclusive)</param>
    /// <param name="endAccount">End of account range (inclusive)</param>
    /// <param name="afterAccount">Fetch accounts AFTER this account number (0 for first batch)</param>
    /// <param name="limit">Maximum number of rows to return</param>
    /// <param name="requirePrintFlag">If true, only return accounts with postToInd = 'Y'</param>
    /// <param name="cancellationToken">Cancellation token</param>
    Task<List<ConsumerInformation>> GetConsumerAccountsPageAsync(
        decimal startAccount, 
        decimal endAccount, 
        decimal afterAccount, 
        int limit,
        bool requirePrintFlag = false,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Fetch consumer and balance data together in a single query.
    /// Optimized for debtor balance export — avoids N+1 queries.
    /// </summary>
    Task<DebtorBalancePage> GetDebtorBalancePageAsync(
        decimal startAccount,
        decimal endAccount,
        decimal afterAccount,
        int limit,
        CancellationToken cancellationToken = default);
}

/// <summary>
/// Repository interface for invoice data access
/// </summary>
internal interface IInvoiceRepository
{
    /// <summary>
    /// Both date bounds are nullable, so a caller can leave either end of the range open.
    /// </summary>
    Task<List<InvoiceRecord>> GetInvoicesAsync(
        decimal accountNumber,
        DateTime? fromDate,
        DateTime? toDate,
        CancellationToken cancellationToken = default);
}

/// <summary>
/// Repository interface for transaction data access
/// </summary>
internal interface ITransactionRepository
{
    /// <summary>
    /// The language code selects which description text is joined onto each transaction line.
    /// </summary>
    Task<List<TransactionLine>> GetTransactionsForStatementAsync(
        decimal accountNumber,
        DateTime statementDate,
        string language,
        CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Nullable result: a reference that matches no transaction on that date gives null instead of
    /// throwing.
    /// </summary>
    Task<TransactionLine?> GetTransactionByReferenceAsync(
        decimal accountNumber,
        DateTime transactionDate,
        string transactionReference,
        string language,
        CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Keyed by the integer dataType code, the same key the description cache and the join-free
    /// batch queries use.
    /// </summary>
    Task<Dictionary<int, string>> GetTransactionDescriptionsAsync(
        string language,
        CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Takes the same optional date range as the invoice query, plus a language code for the
    /// descriptions.
    /// </summary>
    Task<List<TransactionHistoryItem>> GetTransactionHistoryAsync(
        decimal accountNumber,
        DateTime? fromDate,
        DateTime? toDate,
        string language,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets transactions for multiple accounts in a single query (batch operation).
    /// Returns dictionary keyed by account number.
    /// </summary>
    Task<Dictionary<decimal, List<TransactionLine>>> GetTransactionsForStatementBatchAsync(
        IEnumerable<decimal> accountNumbers,
        DateTime statementDate,
        string language,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets transactions for batch WITHOUT language joins.
    /// Uses pre-cached description and balance type dictionaries passed as parameters.
    /// Significantly faster when processing 100K+ accounts.
    /// </summary>
    Task<Dictionary<decimal, List<TransactionLine>>> GetTransactionsForStatementBatchWithoutJoinAsync(
        IEnumerable<decimal> accountNumbers,
        DateTime statementDate,
        IReadOnlyDictionary<int, string> descriptions,
        IReadOnlyDictionary<int, string> balanceTypeDescriptions,
        int receiptDataType,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Checks if any transaction records exist for the given billing period.
    /// Uses indexed BETWEEN query on tranDate — very fast scalar lookup.
    /// </summary>
    Task<bool> HasTransactionsForPeriodAsync(
        int period,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets transaction records for a specific billing period across multiple accounts.
    /// Used for historical/past period statement generation when no active transactions exist.
    /// </summary>
    Task<Dictionary<decimal, List<TransactionLine>>> GetTransactionsForPeriodBatchAsync(
        IEnumerable<decimal> accountNumbers,
        int period,
        IReadOnlyDictionary<int, string> descriptions,
        IReadOnlyDictionary<int, string> balanceTypeDescriptions,
        int receiptDataType,
        CancellationToken cancellationToken = default);
}

/// <summary>
/// Repository interface for receipt data access
/// </summary>
internal interface IReceiptRepository
{
    /// <summary>
    /// Takes only an account number, with no date range, unlike the other enquiry reads.
    /// </summary>
    Task<List<UnpostedReceipt>> GetUnpostedReceiptsAsync(
        decimal accountNumber,
        CancellationToken cancellationToken = default);
}
