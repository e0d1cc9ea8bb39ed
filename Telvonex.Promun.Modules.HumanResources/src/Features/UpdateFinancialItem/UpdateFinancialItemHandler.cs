/*
 * Updates an existing financial item by running the request detail through a validator: field
 * rules and defaults are applied for the edit case, the result is validated, and the item code
 * must already exist. Only then is the detail written through the repository upsert, with false
 * passed as its second argument.
 */
using Telvonex.Dalrofen.Modules.HumanResources.Features.ItemCodeMaintenance;
using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.UpdateFinancialItem;

/// <summary>
/// Handles the UpdateFinancialItemCommand to modify an existing financial item.
/// </summary>
internal class UpdateFinancialItemHandler(
    IHumanResourcesRepository repository,
    ILogger<UpdateFinancialItemHandler> logger) : IHandler<UpdateFinancialItemCommand, UpdateFinancialItemResponse>
{
    private readonly IHumanResourcesRepository _repository = repository ?? throw new ArgumentNullException(nameof(repository));
    private readonly ILogger<UpdateFinancialItemHandler> _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    /// <summary>
    /// Field initializers run in order, so a null repository or logger throws before the validator
    /// is built.
    /// </summary>
    private readonly FinancialItemValidator _validator = new(repository, logger);

    /// <inheritdoc/>
    public async Task<UpdateFinancialItemResponse> HandleAsync(
        UpdateFinancialItemCommand request,
        CancellationToken cancellationToken = default)
    {
        _logger.LogDebug("Updating financial item {ItemCode}", request.Detail.ItemCode);

        // From here the returned detail, not request.Detail, is validated and stored.
        var detail = _validator.ApplyFieldRulesAndDefaults(request.Detail, isAdd: false);
        _validator.Validate(detail);
        await _validator.CheckExistsAsync(detail.ItemCode, cancellationToken);

        await _repository.UpsertFinancialItemAsync(detail, false, cancellationToken);

        _logger.LogDebug("Financial item {ItemCode} updated successfully", detail.ItemCode);

        return new UpdateFinancialItemResponse();
    }
}
