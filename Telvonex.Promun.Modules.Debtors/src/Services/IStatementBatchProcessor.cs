using Telvonex.Dalrofen.Modules.Debtors.Domain.Enquiry;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;
using Telvonex.Dalrofen.Modules.Debtors.Features.GenerateStatements;
using Telvonex.Dalrofen.Modules.Debtors.Persistence;

namespace Telvonex.Dalrofen.Modules.Debtors.Services;

/// <summary>
/// Processes statements in batches for memory efficiency
/// Critical for environments like rural municipalities handling 100K+ accounts
/// </summary>
internal interface IStatementBatchProcessor
{
    /// <summary>
    /// Number of accounts fetched per page; each page costs one consumer query plus batch balance
    /// and transaction queries, so raising it trades memory for round trips.
    /// </summary>
    const int DefaultBatchSize = 5000;
    
    /// <summary>
    /// Process statements in batches without loading all data into memory at once.
    /// Uses batch queries to avoid the N+1 pattern.
    /// </summary>
    IAsyncEnumerable<Statement> ProcessBatchAsync(
        GenerateStatementsCommand command,
        List<BalanceType> balanceTypes,
        CompanyConfiguration companyConfig,
        string headerMessage,
        string footerMessage,
        string currencyCode,
        int period,
        int slotOffset,
        bool isPastPeriod,
        CancellationToken cancellationToken = default);
}
