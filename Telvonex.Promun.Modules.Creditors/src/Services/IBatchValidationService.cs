using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

namespace Telvonex.Dalrofen.Modules.Creditors.Services;

/// <summary>
/// Checks that a batch exists, is not posted ("P") and that its number is unused.
/// </summary>
internal interface IBatchValidationService
{
    Task ValidateBatchExistsAsync(int batchNumber, CancellationToken cancellationToken = default);
    Task ValidateBatchIsOpenAsync(int batchNumber, CancellationToken cancellationToken = default);
    Task ValidateBatchUniquenessAsync(int batchNumber, CancellationToken cancellationToken = default);
    Task<BatchHeader> GetAndValidateBatchAsync(int batchNumber, CancellationToken cancellationToken = default);
}
