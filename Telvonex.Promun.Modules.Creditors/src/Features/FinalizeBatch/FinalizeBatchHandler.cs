using System;
using System.Threading;
using System.Threading.Tasks;
using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;
using Telvonex.Dalrofen.Modules.Creditors.Exceptions;
using Telvonex.Dalrofen.Modules.Creditors.Persistence;
using Telvonex.Dalrofen.Modules.Creditors.Services;

namespace Telvonex.Dalrofen.Modules.Creditors.Features.FinalizeBatch;

/// <summary>
/// Handler for finalizing (balancing) a batch.
///
/// Business Logic:
/// 1. Recalculate batch totals from transactions
/// 2. Compare manual total vs computer total
/// 3. If balanced: mark as Balanced
/// 4. If out of balance: require ForceBalance flag to proceed
/// 5. Update batch header with the final status
///
/// Status codes: 'B' = Balanced, 'F' = ForceBalanced
/// </summary>
internal class FinalizeBatchHandler
{
    private readonly IBatchRepository _batchRepository;
    private readonly IBatchValidationService _batchValidation;

    public FinalizeBatchHandler(
        IBatchRepository batchRepository,
        IBatchValidationService batchValidation)
    {
        _batchRepository = batchRepository ?? throw new ArgumentNullException(nameof(batchRepository));
        _batchValidation = batchValidation ?? throw new ArgumentNullException(nameof(batchValidation));
    }

    public async Task<FinalizeBatchResponse> HandleAsync(
        FinalizeBatchCommand command,
        CancellationToken cancellationToken = default)
    {
        var batch = await _batchValidation.GetAndValidateBatchAsync(command.BatchNumber, cancellationToken);

        // Totals are recalculated here rather than read from the batch, so the balance check sees
        // every transaction added so far.
        var (manualTotal, computerTotal, difference) =
            await _batchRepository.RecalculateBatchTotalsAsync(command.BatchNumber, cancellationToken);

        string status;
        string statusCode;

        // Balanced only on an exact zero difference; even a one-cent gap needs ForceBalance.
        if (difference == 0)
        {
            status = "Balanced";
            statusCode = "B";
        }
        else if (command.ForceBalance)
        {
            status = "ForceBalanced";
            statusCode = "F";
        }
        else
        {
            // An out-of-balance batch without ForceBalance leaves the header unchanged; nothing
            // has been written when this throws.
            throw new CreditorsValidationException(
                $"Batch {command.BatchNumber} is out of balance by {difference:C}. " +
                $"Manual total: {manualTotal:C}, Computer total: {computerTotal:C}. " +
                $"Use ForceBalance flag to override.");
        }

        // Builds a fresh header that keeps the stored fields of the validated batch, takes the
        // recalculated totals, and sets BatchStatus to "B" or "F".
        var updatedBatch = new BatchHeader
        {
            Company = batch.Company,
            BatchNumber = batch.BatchNumber,
            BatchDate = batch.BatchDate,
            Period = batch.Period,
            BranchCode = batch.BranchCode,
            CommonBankCode = batch.CommonBankCode,
            BatchType = batch.BatchType,
            ManualTotal = manualTotal,
            ComputerTotal = computerTotal,
            BatchStatus = statusCode
        };

        // Status is written only after the balance decision, so a rejected finalize never marks
        // the batch.
        await _batchRepository.UpdateBatchAsync(updatedBatch, cancellationToken);

        return new FinalizeBatchResponse
        {
            Result = new FinalizationResult
            {
                BatchNumber = command.BatchNumber,
                Status = status,
                Difference = difference
            }
        };
    }
}

/// <summary>
/// Wraps the result so the handler's return shape can grow without changing FinalizationResult.
/// </summary>
internal class FinalizeBatchResponse
{
    public required FinalizationResult Result { get; set; }
}
