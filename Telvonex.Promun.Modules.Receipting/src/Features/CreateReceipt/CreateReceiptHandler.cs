/*
 * Turns a create-receipt command into a stored receipt by passing one immutable Receipt record
 * through a fixed chain of services, each step returning a new copy. The receipt id is assigned
 * first, and line ids only after auto-allocation. Warnings are attached before the repository
 * creates the record, and the response returns those same warnings with the repository's result.
 */
using Microsoft.Extensions.Logging;
using Telvonex.Dalrofen.Modules.Receipting.Persistence;
using Telvonex.Dalrofen.Modules.Receipting.Services;
using Telvonex.Dalrofen.Shared.Handlers;

namespace Telvonex.Dalrofen.Modules.Receipting.Features.CreateReceipt;

/// <summary>
/// Creates a receipt: validation, ids, currency policy, auto-allocation, business-rule warnings,
/// normalisation, then the repository numbers and saves it and queues it for posting.
/// </summary>
internal class CreateReceiptHandler : IHandler<CreateReceiptCommand, CreateReceiptResponse>
{
    private readonly IReceiptingRepository _repository;
    private readonly IReceiptValidationService _validation;
    private readonly IAutoAllocationService _autoAllocation;
    private readonly ITransactionService _transactions;
    private readonly ILogger<CreateReceiptHandler> _logger;

    public CreateReceiptHandler(IReceiptingRepository repository, IReceiptValidationService validation,
        IAutoAllocationService autoAllocation, ITransactionService transactions, ILogger<CreateReceiptHandler> logger)
    {
        _repository = repository;
        _validation = validation;
        _autoAllocation = autoAllocation;
        _transactions = transactions;
        _logger = logger;
    }

    public async Task<CreateReceiptResponse> HandleAsync(CreateReceiptCommand request, CancellationToken cancellationToken = default)
    {
        // The command is checked before a receipt id is generated.
        request.Validate();
        // Any ReceiptId already on the incoming receipt is replaced by a newly generated one.
        var receipt = request.Receipt with { ReceiptId = _transactions.GenerateReceiptId() };

        receipt = await _validation.ApplyCurrencyPolicyAsync(receipt, cancellationToken);
        receipt = await _autoAllocation.ProcessAutoAllocationAsync(receipt, cancellationToken);
        // Allocated lines are new, so every line gets its id after allocation.
        var lineIds = _transactions.GenerateReceiptLineIds(receipt.Lines.Count);
        // One id is generated per line and matched by position, and lines that already carry an id
        // keep it. With three lines where only the second has an id, lines one and three take
        // lineIds[0] and lineIds[2], and lineIds[1] goes unused.
        receipt = receipt with { Lines = receipt.Lines.Select((l, i) => l with { ReceiptLineId = l.ReceiptLineId ?? lineIds[i] }).ToList() };

        var warnings = await _validation.ValidateReceiptAsync(receipt, cancellationToken);
        receipt = receipt with { ValidationWarnings = warnings };
        // Normalisation runs after validation, so the warnings describe the fields as they were
        // before normalising.
        receipt = await _validation.ValidateAndNormalizeFieldsAsync(receipt, cancellationToken);

        var result = await _repository.CreateReceiptAsync(receipt, cancellationToken);
        _logger.LogInformation("Receipt created: ReceiptId={ReceiptId}, Machine={Machine}, ReceiptNo={ReceiptNo}",
            result.ReceiptId, result.MachineNo, result.ReceiptNo);
        return CreateReceiptResponse.Success(result, warnings);
    }
}
