/*
 * Checks batch headers before transactions are added to them: whether a batch exists, whether it
 * is still open, and whether its number is already used in related ledgers. Each check throws on
 * failure and otherwise returns nothing. The exception is GetAndValidateBatchAsync, which runs the
 * exists and open checks on a single fetch and hands back the header.
 */
using Telvonex.Dalrofen.Contracts.Exceptions;
using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;
using Telvonex.Dalrofen.Modules.Creditors.Exceptions;
using Telvonex.Dalrofen.Modules.Creditors.Persistence;

namespace Telvonex.Dalrofen.Modules.Creditors.Services;

/// <summary>
/// Batch validation service implementation for Creditors.
/// </summary>
internal class BatchValidationService : IBatchValidationService
{
    private readonly IBatchRepository _batchRepository;

    /// <summary>
    /// Initializes a new instance of the BatchValidationService class.
    /// </summary>
    public BatchValidationService(IBatchRepository batchRepository)
    {
        _batchRepository = batchRepository ?? throw new ArgumentNullException(nameof(batchRepository));
    }

    /// <inheritdoc />
    public async Task ValidateBatchExistsAsync(int batchNumber, CancellationToken cancellationToken = default)
    {
        var batch = await _batchRepository.GetBatchAsync(batchNumber, cancellationToken);
        if (batch == null)
            throw new CreditorsNotFoundException($"Batch {batchNumber} not found");
    }

    /// <inheritdoc />
    public async Task ValidateBatchIsOpenAsync(int batchNumber, CancellationToken cancellationToken = default)
    {
        var batch = await _batchRepository.GetBatchAsync(batchNumber, cancellationToken);
        if (batch == null)
            throw new CreditorsNotFoundException($"Batch {batchNumber} not found");

        // Only the exact status "P" blocks changes; any other status, including a lowercase "p" or
        // null, counts as open.
        if (batch.BatchStatus == "P")
            throw new CreditorsValidationException($"Batch {batchNumber} is already posted and cannot be modified");
    }

    /// <inheritdoc />
    public async Task ValidateBatchUniquenessAsync(int batchNumber, CancellationToken cancellationToken = default)
    {
        // Unlike the other checks, this one does not read the batch header, so a number with no
        // header yet does not make it throw.
        var exists = await _batchRepository.BatchNumberExistsInLedgersAsync(batchNumber, cancellationToken);
        if (exists)
            throw new DuplicateTransactionException($"Batch number {batchNumber} already exists in related ledgers");
    }

    /// <inheritdoc />
    public async Task<BatchHeader> GetAndValidateBatchAsync(int batchNumber, CancellationToken cancellationToken = default)
    {
        // Runs the same checks as ValidateBatchIsOpenAsync, but returns the header so callers need
        // not fetch it a second time.
        var batch = await _batchRepository.GetBatchAsync(batchNumber, cancellationToken);
        if (batch == null)
            throw new CreditorsNotFoundException($"Batch {batchNumber} not found");

        if (batch.BatchStatus == "P")
            throw new CreditorsValidationException($"Batch {batchNumber} is already posted and cannot be modified");

        return batch;
    }
}
