/*
 * Loads one batch from the batch repository by its number and reshapes it into a GetBatchResponse,
 * or returns null when the repository finds none. On the way it turns the numeric batch type into
 * its enum name, works out the gap between the two totals, and reports an empty or null status as
 * Open.
 */
using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;
using Telvonex.Dalrofen.Modules.Creditors.Persistence;

namespace Telvonex.Dalrofen.Modules.Creditors.Features.GetBatch;

internal class GetBatchHandler
{
    private readonly IBatchRepository _batchRepository;

    public GetBatchHandler(IBatchRepository batchRepository)
    {
        _batchRepository = batchRepository ?? throw new ArgumentNullException(nameof(batchRepository));
    }

    public async Task<GetBatchResponse?> HandleAsync(GetBatchQuery query, CancellationToken cancellationToken = default)
    {
        var batch = await _batchRepository.GetBatchAsync(query.BatchNumber, cancellationToken);

        if (batch == null)
        {
            return null; // Batch not found
        }

        // Casting an int that matches no BatchType member does not throw, and ToString then gives
        // the digits themselves, for example "7".
        var batchType = (BatchType)batch.BatchType;
        var batchTypeName = batchType.ToString();

        // Difference is ManualTotal minus ComputerTotal, for example 100.00 minus 92.50 gives
        // 7.50.
        return new GetBatchResponse
        {
            BatchNumber = batch.BatchNumber,
            BatchDate = batch.BatchDate,
            BranchCode = batch.BranchCode,
            BankCode = batch.CommonBankCode,
            AccountingPeriod = batch.Period,
            BatchTypeCode = batch.BatchType,
            BatchType = batchTypeName,
            ManualTotal = batch.ManualTotal,
            ComputerTotal = batch.ComputerTotal,
            Difference = batch.ManualTotal - batch.ComputerTotal,
            Status = string.IsNullOrEmpty(batch.BatchStatus) ? "Open" : batch.BatchStatus
        };
    }
}
