/*
 * Adds a financial item. The handler applies field rules and defaults to the request detail,
 * validates the result, checks its item code for a duplicate, then upserts it in add mode and
 * returns that code. The validator is built from the same repository and logger that the handler
 * receives, so the duplicate check and the write go through one repository.
 */
using Telvonex.Dalrofen.Modules.HumanResources.Features.ItemCodeMaintenance;
using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.AddFinancialItem;

internal class AddFinancialItemHandler : IHandler<AddFinancialItemCommand, AddFinancialItemResponse>
{
    private readonly IHumanResourcesRepository _repository;
    private readonly ILogger<AddFinancialItemHandler> _logger;
    private readonly FinancialItemValidator _validator;

    public AddFinancialItemHandler(IHumanResourcesRepository repository, ILogger<AddFinancialItemHandler> logger)
    {
        _repository = repository ?? throw new ArgumentNullException(nameof(repository));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _validator = new FinancialItemValidator(repository, logger);
    }

    public async Task<AddFinancialItemResponse> HandleAsync(AddFinancialItemCommand request, CancellationToken cancellationToken = default)
    {
        _logger.LogDebug("Adding financial item {ItemCode}", request.Detail.ItemCode);

        // Every later step uses this returned detail rather than request.Detail, so the defaults
        // applied here are what gets validated, stored and returned.
        var detail = _validator.ApplyFieldRulesAndDefaults(request.Detail, isAdd: true);

        _validator.Validate(detail);
        await _validator.CheckDuplicateAsync(detail.ItemCode, cancellationToken);

        await _repository.UpsertFinancialItemAsync(detail, isAdd: true, cancellationToken);

        _logger.LogDebug("Financial item {ItemCode} added successfully", detail.ItemCode);
        return new AddFinancialItemResponse(detail.ItemCode);
    }
}
