/*
 * Deletes a financial item code only after two checks pass: the item exists, then no employee row
 * uses it. Both checks run through a validator that shares the handler's repository and logger. A
 * failed check stops the run before the delete, and the response carries no data.
 */
using Telvonex.Dalrofen.Modules.HumanResources.Features.ItemCodeMaintenance;
using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.DeleteFinancialItem;

/// <summary>
/// Deletes a financial item once it is known to exist and to be unused.
/// </summary>
internal class DeleteFinancialItemHandler(
    IHumanResourcesRepository repository,
    ILogger<DeleteFinancialItemHandler> logger) : IHandler<DeleteFinancialItemCommand, DeleteFinancialItemResponse>
{
    private readonly IHumanResourcesRepository _repository = repository ?? throw new ArgumentNullException(nameof(repository));
    private readonly ILogger<DeleteFinancialItemHandler> _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    /// <summary>
    /// Built from the constructor parameters themselves, so it is created even when those
    /// parameters are null.
    /// </summary>
    private readonly FinancialItemValidator _validator = new(repository, logger);

    public async Task<DeleteFinancialItemResponse> HandleAsync(
        DeleteFinancialItemCommand request,
        CancellationToken cancellationToken = default)
    {
        _logger.LogDebug("Deleting financial item {ItemCode}", request.ItemCode);

        // Existence is checked before use, so a missing code is reported as missing rather than as
        // unused.
        await _validator.CheckExistsAsync(request.ItemCode, cancellationToken);
        await _validator.CheckNotInUseAsync(request.ItemCode, cancellationToken);

        // Reached only after both checks return without throwing.
        await _repository.DeleteFinancialItemAsync(request.ItemCode, cancellationToken);

        _logger.LogDebug("Financial item {ItemCode} deleted successfully", request.ItemCode);

        return new DeleteFinancialItemResponse();
    }
}
