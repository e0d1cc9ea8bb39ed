/*
 * Declares the storage contract for creditor batch headers. It covers issuing the next batch
 * number, checking a number against the ledgers, creating, reading and updating a header, and
 * recomputing a batch's totals.
 */
using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

namespace Telvonex.Dalrofen.Modules.Creditors.Persistence;

/// <summary>
/// Creditors batch headers (crdtcf) and their numbering.
/// </summary>
internal interface IBatchRepository
{
    Task<int> GetNextBatchNumberAsync(CancellationToken cancellationToken = default);
    Task<bool> BatchNumberExistsInLedgersAsync(int batchNumber, CancellationToken cancellationToken = default);
    Task CreateBatchAsync(BatchHeader batch, CancellationToken cancellationToken = default);
    Task<BatchHeader?> GetBatchAsync(int batchNumber, CancellationToken cancellationToken = default);
    Task UpdateBatchAsync(BatchHeader batch, CancellationToken cancellationToken = default);
    /// <summary>
    /// Returns the manual total, the computer total and their difference as one tuple, so all three
    /// come from a single call.
    /// </summary>
    Task<(decimal manualTotal, decimal computerTotal, decimal difference)> RecalculateBatchTotalsAsync(int batchNumber, CancellationToken cancellationToken = default);
}
