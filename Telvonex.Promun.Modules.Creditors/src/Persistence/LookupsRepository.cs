using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Entities.Exd;
using Telvonex.Dalrofen.Shared.Metadata;
using Dapper;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.Creditors.Persistence;

/// <summary>
/// Repository for searching lookup entities from the Creditors module.
/// Contains services to provide valid selections.
/// </summary>
internal class LookupsRepository : ILookupsRepository
{
    // Maximum results for creditors search
    private const int MaxCreditorResults = 500;
    // Maximum results for purchase orders search
    private const int MaxPurchaseOrderResults = 1000;

    private readonly IConnectionManager _connectionManager;
    private readonly ILogger<LookupsRepository> _logger;

    /// <summary>
    /// Initializes a new instance of the LookupsRepository class.
    /// </summary>
    /// <param name="connectionManager">Database connection manager.</param>
    /// <param name="logger">Logger instance.</param>
    public LookupsRepository(IConnectionManager connectionManager, ILogger<LookupsRepository> logger)
    {
        _connectionManager = connectionManager ?? throw new ArgumentNullException(nameof(connectionManager));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// Searches for batch headers from the creditors batch control file (crdtcf).
    /// Excludes batches with status 'P'.
    /// </summary>
    /// <param name="batchNumber">Optional batch number filter.</param>
    /// <param name="batchDate">Optional batch date filter.</param>
    /// <param name="batchType">Optional batch type filter.</param>
    /// <param name="bankCode">Optional bank code filter.</param>
    /// <param name="branchCode">Optional branch code filter.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>List of matching batch summaries.</returns>
    public async Task<List<BatchSummary>> SearchBatchesAsync(
        int? batchNumber,
        DateTime? batchDate,
        string? batchType,
        int? bankCode,
        int? branchCode,
        CancellationToken cancellationToken = default)
    {
        // Database: Uses default database name from GetDatabaseName<Crdtcf>()

        using var connection = await _connectionManager.GetConnectionAsync(
            TableMetadataExtensions.GetDatabaseName<Crdtcf>());

        // Build dynamic WHERE clause based on filters
        var whereClauses = new List<string> { "\"batch-status\" <> 'P'" };
        // The status exclusion is always the first clause, so the joined WHERE is never empty and
        // the query never returns batches with status 'P', even when no filter is given.
        if (batchNumber.HasValue)
        {
            // Numeric filters are written straight into the SQL text as integers; only the date
            // and type go through ? markers.
            whereClauses.Add($"\"batch-no\" = {batchNumber.Value}");
        }
        // The date clause is added before the type clause so the ? markers appear in the same
        // order as BatchDate and BatchType in the parameter object below.
        if (batchDate.HasValue)
        {
            whereClauses.Add("\"batch-date\" = ?");
        }
        // A type of null, empty or only whitespace adds no clause, so such a value matches every
        // batch type.
        if (!string.IsNullOrWhiteSpace(batchType))
        {
            whereClauses.Add("\"type\" = ?");
        }
        if (bankCode.HasValue)
        {
            whereClauses.Add($"\"bank-common\" = {bankCode.Value}");
        }
        if (branchCode.HasValue)
        {
            whereClauses.Add($"\"br-code\" = {branchCode.Value}");
        }

        // With batch number 12 and bank code 3, the clause reads "batch-status" <> 'P' AND
        // "batch-no" = 12 AND "bank-common" = 3.
        var whereClause = string.Join(" AND ", whereClauses);

        var sql = $"""
            SELECT
                {"\"batch-no\""} AS {"BatchNumber"},
                {"\"batch-date\""} AS {"BatchDate"},
                {"\"type\""} AS {"BatchType"},
                {"\"bank-common\""} AS {"BankCode"},
                {"\"br-code\""} AS {"BranchCode"}
            FROM {TableMetadataExtensions.GetTableName<Crdtcf>()}
            WHERE {whereClause}
            ORDER BY {"\"batch-no\""}
            """;

        _logger.LogDebug("Searching batches with filters: batchNumber={BatchNumber}, batchDate={BatchDate}, batchType={BatchType}, bankCode={BankCode}, branchCode={BranchCode}", batchNumber, batchDate, batchType, bankCode, branchCode);

        // The ? markers are bound by position, so the order in which these values are added must
        // follow the order in which their clauses were added.
        var parameters = new DynamicParameters();
        if (batchDate.HasValue)
        {
            parameters.Add("BatchDate", batchDate);
        }
        if (!string.IsNullOrWhiteSpace(batchType))
        {
            parameters.Add("BatchType", batchType);
        }
        var results = await connection.QueryAsync<BatchSummary>(sql, parameters);
        // Materialised to a list so the rows are read before the connection is disposed at the end
        // of the method.
        return results.ToList();
    }

    /// <summary>
    /// Searches for branches from the creditors branch control file (crdbrf).
    /// </summary>
    /// <param name="query">Search text; only logged, all branches are returned.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>List of matching branch summaries.</returns>
    public async Task<List<BranchSummary>> SearchBranchesAsync(
        string? query,
        CancellationToken cancellationToken = default)
    {
        // Database: Uses default database name from GetDatabaseName<Crdbrf>()

        using var connection = await _connectionManager.GetConnectionAsync(
            TableMetadataExtensions.GetDatabaseName<Crdbrf>());

        // No WHERE clause: every branch row is returned, whatever the query text.
        var sql = $"""
            SELECT
                {"\"br-code\""} AS {"BranchCode"},
                {"\"co-name\""} AS {"BranchName"},
                {"\"ctr-gl-acc\""} AS {"ControlGLAccount"}
            FROM {TableMetadataExtensions.GetTableName<Crdbrf>()}
            ORDER BY {"\"br-code\""}
            """;

        _logger.LogDebug("Searching branches with query: {Query}", query);

        var results = await connection.QueryAsync<BranchSummary>(sql);
        return results.ToList();
    }

    /// <summary>
    /// Searches for banks from the creditors bank control file (crdbmf).
    /// </summary>
    /// <param name="query">Search text; only logged, all banks are returned.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>List of matching bank summaries.</returns>
    public async Task<List<BankSummary>> SearchBanksAsync(
        string? query,
        CancellationToken cancellationToken = default)
    {
        // Database: Uses default database name from GetDatabaseName<Crdbmf>()

        using var connection = await _connectionManager.GetConnectionAsync(
            TableMetadataExtensions.GetDatabaseName<Crdbmf>());

        // No WHERE clause: every bank row is returned, whatever the query text.
        var sql = $"""
            SELECT
                {"\"bank-code\""} AS {"BankCode"},
                {"\"descr\""} AS {"BankName"},
                {"\"gl-acc\""} AS {"GLAccount"}
            FROM {TableMetadataExtensions.GetTableName<Crdbmf>()}
            ORDER BY {"\"bank-code\""}
            """;

        _logger.LogDebug("Searching banks with query: {Query}", query);

        var results = await connection.QueryAsync<BankSummary>(sql);
        return results.ToList();
    }

    /// <summary>
    /// Searches for creditors from the creditors account (crdamf) by branch code.
    /// Returns up to 500 matching rows.
    /// </summary>
    /// <param name="branchCode">Branch code to filter by.</param>
    /// <param name="query">Optional filter for creditor name containing query substring (case-insensitive).</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>List of matching creditor summaries.</returns>
    public async Task<List<CreditorSummary>> SearchCreditorsAsync(
        int branchCode,
        string? query,
        CancellationToken cancellationToken = default)
    {
        // Database: Uses default database name from GetDatabaseName<Crdamf>()

        using var connection = await _connectionManager.GetConnectionAsync(
            TableMetadataExtensions.GetDatabaseName<Crdamf>());

        // TOP caps the rows at 500 before the name filter and ORDER BY are appended, so the cap
        // applies to the filtered, ordered set. Rows with active = 99 never appear.
        var sql = $"""
            SELECT TOP {MaxCreditorResults}
                {"\"account\""} AS {"AccountNumber"},
                {"\"name\""} AS {"Name"},
                {"\"supp-acct\""} AS {"SupplierAccountNumber"},
                {"\"supp-info\""} AS {"SupplierInfo"}
            FROM {TableMetadataExtensions.GetTableName<Crdamf>()}
            WHERE {"\"br-code\""} = {branchCode}
              AND {"\"active\""} <> 99
            """;

        // A blank or whitespace query adds no name filter, so the first 500 active creditors of
        // the branch by account are returned.
        if (!string.IsNullOrWhiteSpace(query))
        {
            // Both sides are lowercased so the match ignores case; the pattern is lowercased in
            // the same way below.
            sql += "\n  AND LOWER(\"name\") LIKE ?";
        }

        // ORDER BY must come after any appended filter, because SQL requires it after the WHERE
        // conditions.
        sql += "\nORDER BY \"account\"";

        _logger.LogDebug("Searching creditors for branch {BranchCode} with query: {Query}", branchCode, query);

        // The parameter object exists only when the LIKE marker was added, keeping the count of
        // values equal to the count of ? markers. For query "Smith" the pattern is "%smith%".
        object? parameters = string.IsNullOrWhiteSpace(query)
            ? null
            : new { Pattern = "%" + query.ToLower() + "%" };

        var results = await connection.QueryAsync<CreditorSummary>(sql, parameters);
        return results.ToList();
    }

    /// <summary>
    /// Gets all purchase order types from the commitments order file (cmmord).
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>List of purchase order types.</returns>
    public async Task<List<PurchaseOrderType>> GetPurchaseOrderTypesAsync(
        CancellationToken cancellationToken = default)
    {
        // Database: Uses default database name from GetDatabaseName<Cmmord>()

        using var connection = await _connectionManager.GetConnectionAsync(
            TableMetadataExtensions.GetDatabaseName<Cmmord>());

        // Every order type is returned; there is no filter or row cap.
        var sql = $"""
            SELECT
                {"\"ord-type\""} AS {"OrderType"},
                {"\"descr\""} AS {"Description"}
            FROM {TableMetadataExtensions.GetTableName<Cmmord>()}
            ORDER BY {"\"ord-type\""}
            """;

        _logger.LogDebug("Getting purchase order types");

        var results = await connection.QueryAsync<PurchaseOrderType>(sql);
        return results.ToList();
    }

    /// <summary>
    /// Searches for purchase order summaries from the commitments master file (cmmamf).
    /// Filters by transactionType (invoice or credit note), creditorAccountNumber, branchCode, and orderType.
    /// Returns up to 1000 matching rows; the order total is returned as 0.
    /// </summary>
    /// <param name="transactionType">Transaction type: "Invoice" or "Credit Note".</param>
    /// <param name="creditorAccountNumber">Creditor account number.</param>
    /// <param name="branchCode">Branch code.</param>
    /// <param name="orderType">Order type filter.</param>
    /// <param name="query">Search text; only logged.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>List of matching purchase order summaries.</returns>
    public async Task<List<PurchaseOrderSummary>> SearchPurchaseOrdersAsync(
        string transactionType,
        decimal creditorAccountNumber,
        int branchCode,
        string orderType,
        string? query,
        CancellationToken cancellationToken = default)
    {
        // Database: Uses default database name from GetDatabaseName<Cmmamf>()

        using var connection = await _connectionManager.GetConnectionAsync(
            TableMetadataExtensions.GetDatabaseName<Cmmamf>());

        // Invoice: exclude status 'c' and 'x'
        // Credit Note: status 'i' or 'c' only
        var statusCondition = transactionType.ToUpperInvariant() == "INVOICE"
            ? "\"inv-status\" <> 'c' AND \"inv-status\" <> 'x'"
            : "(\"inv-status\" = 'i' OR \"inv-status\" = 'c')";

        // The status condition is spliced in as fixed text chosen from two literals, never from
        // caller input. Any transaction type other than "Invoice" (in any letter case) takes the
        // credit note condition. OrderTotal is always the constant 0, not a sum from the order.
        var sql = $"""
            SELECT TOP {MaxPurchaseOrderResults}
                {"\"order-no\""} AS {"OrderNumber"},
                {"\"ord-type\""} AS {"OrderType"},
                {"\"ord-desc\""} AS {"Description"},
                {"\"ord-date\""} AS {"OrderDate"},
                0 AS {"OrderTotal"}
            FROM {TableMetadataExtensions.GetTableName<Cmmamf>()}
            WHERE {"\"ord-type\""} = ?
              AND {"\"supplier\""} = ?
              AND {"\"br-code\""} = {branchCode}
              AND {statusCondition}
            ORDER BY {"\"order-no\""}
            """;

        _logger.LogDebug("Searching purchase orders: transactionType={TransactionType}, creditor={CreditorAccountNumber}, branchCode={BranchCode}, orderType={OrderType}, query={Query}", transactionType, creditorAccountNumber, branchCode, orderType, query);

        // OrderType comes before CreditorAccountNumber to match the order of the ord-type and
        // supplier ? markers.
        var results = await connection.QueryAsync<PurchaseOrderSummary>(sql, new
        {
            OrderType = orderType,
            CreditorAccountNumber = creditorAccountNumber
        });
        return results.ToList();
    }

    /// <summary>
    /// Searches for goods received notes from the creditors goods received note file (crdgrmf)
    /// by order number and order type.
    /// </summary>
    /// <param name="purchaseOrderType">Purchase order type.</param>
    /// <param name="purchaseOrderNumber">Purchase order number.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>List of matching goods received note summaries.</returns>
    public async Task<List<GoodsReceivedNoteSummary>> SearchGoodsReceivedNotesAsync(
        string purchaseOrderType,
        int purchaseOrderNumber,
        CancellationToken cancellationToken = default)
    {
        // Database: Uses default database name from GetDatabaseName<Crdgrmf>()

        using var connection = await _connectionManager.GetConnectionAsync(
            TableMetadataExtensions.GetDatabaseName<Crdgrmf>());

        // Order number is matched before order type; the parameter object below lists them in the
        // same order.
        var sql = $"""
            SELECT
                {"\"grn-no\""} AS {"GrnNumber"},
                {"\"grn-date\""} AS {"GrnDate"},
                {"\"grn-desc\""} AS {"Description"}
            FROM {TableMetadataExtensions.GetTableName<Crdgrmf>()}
            WHERE {"\"order-no\""} = ?
              AND {"\"ord-type\""} = ?
            ORDER BY {"\"grn-no\""}
            """;

        _logger.LogDebug("Searching GRNs for PO: orderType={OrderType}, orderNumber={OrderNumber}", purchaseOrderType, purchaseOrderNumber);

        // The ? markers are bound by position, so OrderNumber must stay ahead of OrderType to
        // match the SQL.
        var results = await connection.QueryAsync<GoodsReceivedNoteSummary>(sql, new
        {
            OrderNumber = purchaseOrderNumber,
            OrderType = purchaseOrderType
        });
        return results.ToList();
    }
}
