/*
 * Runs a receipt's posting as a resumable saga whose only shared state is the JSON payload in the
 * saga log. InitiatePostingAsync either reuses a Running saga with the same correlation id or
 * reserves a new id and logs the first payload. ProcessSagaStepsAsync runs the debtor, cashbook
 * and general-ledger steps in that fixed order. After each step, that step's result and name are
 * written back into the payload before the next step starts. When a step throws, PostReceiptAsync
 * calls CompensateSagaAsync, which reverses the recorded steps last first and then marks the saga
 * Failed.
 */
using System.Text.Json;
using Microsoft.Extensions.Logging;
using Telvonex.Dalrofen.Modules.Receipting.Domain.Extensions;
using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;
using Telvonex.Dalrofen.Modules.Receipting.Domain.Saga;
using Telvonex.Dalrofen.Modules.Receipting.Persistence;
using Telvonex.Dalrofen.Modules.Receipting.Services.Posting;
using Telvonex.Dalrofen.Shared.Connection;

namespace Telvonex.Dalrofen.Modules.Receipting.Services.Orchestration;

/// <summary>
/// Posts a receipt as a saga logged in saga_execution_log: debtor, cashbook, then GL, the payload
/// saved after each step; on failure the completed steps are reversed, last first. A posted receipt
/// is marked in munrct (rec-status P, link-no = saga id).
/// </summary>
internal sealed class ReceiptPostingOrchestrator : IReceiptPostingOrchestrator
{
    /// <summary>
    /// Stored as the saga type of every log row this class creates.
    /// </summary>
    private const string SagaType = "ReceiptPosting";
    /// <summary>
    /// The step names are saved in the payload's CompletedSteps and CompensationActions lists.
    /// Renaming one would make saved payloads that are still in flight run that step again, because
    /// Contains would no longer match.
    /// </summary>
    private const string DebtorStep = "Debtor";
    private const string CashbookStep = "Cashbook";
    private const string GeneralLedgerStep = "GeneralLedger";

    private readonly ISagaRepository _sagas;
    private readonly IReceiptingRepository _receipts;
    private readonly IDebtorPostingService _debtors;
    private readonly ICashbookPostingService _cashbook;
    private readonly IGeneralLedgerPostingService _generalLedger;
    private readonly IConnectionManager _connections;
    private readonly ILogger<ReceiptPostingOrchestrator> _logger;

    public ReceiptPostingOrchestrator(ISagaRepository sagas, IReceiptingRepository receipts, IDebtorPostingService debtors,
        ICashbookPostingService cashbook, IGeneralLedgerPostingService generalLedger, IConnectionManager connections,
        ILogger<ReceiptPostingOrchestrator> logger)
    {
        _sagas = sagas;
        _receipts = receipts;
        _debtors = debtors;
        _cashbook = cashbook;
        _generalLedger = generalLedger;
        _connections = connections;
        _logger = logger;
    }

    /// <summary>
    /// On failure the order is: compensate, then set Failed with the exception's message, then
    /// rethrow the original exception to the caller. A resumed saga enters ProcessSagaStepsAsync
    /// here like a new one and skips whatever its saved payload marks as done.
    /// </summary>
    public async Task PostReceiptAsync(Receipt receipt, int receiptNumber, CancellationToken cancellationToken = default)
    {
        var sagaId = await InitiatePostingAsync(receipt, receiptNumber, cancellationToken);
        try
        {
            await ProcessSagaStepsAsync(sagaId, cancellationToken);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Posting saga {SagaId} of receipt {ReceiptNo} failed; compensating", sagaId, receiptNumber);
            await CompensateSagaAsync(sagaId, cancellationToken);
            await _sagas.UpdateSagaStatusAsync(sagaId, SagaStatus.Failed, errorMessage: ex.Message, cancellationToken: cancellationToken);
            throw;
        }
    }

    public async Task<decimal> InitiatePostingAsync(Receipt receipt, int receiptNumber, CancellationToken cancellationToken = default)
    {
        // The number is stamped onto the receipt before the payload is built, so the saved payload
        // and the later MarkReceiptPostedAsync call both carry it. The correlation id is the
        // receipt id when present, otherwise the receipt reference.
        receipt = receipt with { ReceiptNumber = receiptNumber };
        var correlation = receipt.ReceiptId ?? receipt.GetReceiptReference();
        // A run left Running by a stop resumes where it was.
        if (await _sagas.GetSagaByCorrelationIdAsync(correlation, cancellationToken) is { Status: SagaStatus.Running } running)
            return running.SagaId;

        // Only a Running saga is reused. A Completed, Failed or Compensated saga with the same
        // correlation falls through here and gets a new id. A reused saga keeps its saved payload,
        // including the number it was started with.
        decimal sagaId;
        using (var connection = await _connections.GetConnectionAsync("promun"))
        using (var transaction = connection.BeginTransaction())
        {
            // The id is read in its own short transaction on the promun connection, which is
            // committed before the log row is created.
            sagaId = await _sagas.GetNextSagaIdAsync(connection, transaction, cancellationToken);
            transaction.Commit();
        }

        // Every step reads the receipt and earlier results from this payload, never from the
        // caller's objects.
        var payload = new ReceiptPostingSagaPayload { SagaId = sagaId, Receipt = receipt };
        await _sagas.CreateSagaAsync(new SagaExecutionLog
        {
            SagaId = sagaId,
            SagaType = SagaType,
            CorrelationId = correlation,
            Status = SagaStatus.Running,
            CurrentStep = "Started",
            Payload = JsonSerializer.Serialize(payload)
        }, cancellationToken);
        return sagaId;
    }

    /// <summary>
    /// The payload is reloaded from the log rather than passed in, so this method can be called on
    /// its own with just a saga id to resume a run.
    /// </summary>
    public async Task ProcessSagaStepsAsync(decimal sagaId, CancellationToken cancellationToken = default)
    {
        var payload = await LoadAsync(sagaId, cancellationToken);

        // For example, a payload whose CompletedSteps holds only "Debtor" skips this block and
        // runs cashbook and then GL.
        if (!payload.CompletedSteps.Contains(DebtorStep))
        {
            payload.DebtorPosting = await _debtors.PostToDebtorsAsync(payload, cancellationToken);
            await CompleteAsync(payload, DebtorStep, cancellationToken);
        }
        if (!payload.CompletedSteps.Contains(CashbookStep))
        {
            payload.CashbookPosting = await _cashbook.PostToCashbookAsync(payload, cancellationToken);
            await CompleteAsync(payload, CashbookStep, cancellationToken);
        }
        if (!payload.CompletedSteps.Contains(GeneralLedgerStep))
        {
            payload.GeneralLedgerPosting = await _generalLedger.PostToGeneralLedgerAsync(payload, cancellationToken);
            await CompleteAsync(payload, GeneralLedgerStep, cancellationToken);
        }

        // The receipt is marked posted with the saga id as its link only after all three steps are
        // recorded. If this call or the status update throws, PostReceiptAsync compensates all
        // three steps.
        var receipt = payload.Receipt;
        await _receipts.MarkReceiptPostedAsync(receipt.MachineNumber, receipt.ReceiptDate, receipt.ReceiptNumber, sagaId, cancellationToken);
        await _sagas.UpdateSagaStatusAsync(sagaId, SagaStatus.Completed, "Completed", cancellationToken: cancellationToken);
    }

    /// <summary>
    /// Status becomes Compensating before any reversal. If a reversal throws, the payload and the
    /// Compensated status below are never written, so the saga is left in Compensating.
    /// </summary>
    public async Task CompensateSagaAsync(decimal sagaId, CancellationToken cancellationToken = default)
    {
        await _sagas.UpdateSagaStatusAsync(sagaId, SagaStatus.Compensating, cancellationToken: cancellationToken);
        var payload = await LoadAsync(sagaId, cancellationToken);

        // A step is reversed only if it is in CompletedSteps and its result is non-null. The order
        // is GL, cashbook, debtor, the reverse of posting.
        if (payload.CompletedSteps.Contains(GeneralLedgerStep) && payload.GeneralLedgerPosting is { } gl)
        {
            await _generalLedger.CompensateGLPostingAsync(gl, cancellationToken);
            payload.CompensationActions.Add(GeneralLedgerStep);
        }
        if (payload.CompletedSteps.Contains(CashbookStep) && payload.CashbookPosting is { } cashbook)
        {
            await _cashbook.CompensateCashbookPostingAsync(cashbook, cancellationToken);
            payload.CompensationActions.Add(CashbookStep);
        }
        if (payload.CompletedSteps.Contains(DebtorStep) && payload.DebtorPosting is { } debtor)
        {
            await _debtors.CompensateDebtorPostingAsync(debtor, cancellationToken);
            payload.CompensationActions.Add(DebtorStep);
        }

        // CompensationActions is saved once, after all reversals have succeeded.
        await _sagas.UpdateSagaPayloadAsync(sagaId, JsonSerializer.Serialize(payload), cancellationToken);
        await _sagas.UpdateSagaStatusAsync(sagaId, SagaStatus.Compensated, "Compensated", cancellationToken: cancellationToken);
    }

    /// <summary>
    /// Throws InvalidOperationException when no log row exists for the id or when the payload
    /// deserializes to null.
    /// </summary>
    private async Task<ReceiptPostingSagaPayload> LoadAsync(decimal sagaId, CancellationToken cancellationToken)
    {
        var saga = await _sagas.GetSagaByIdAsync(sagaId, cancellationToken)
                   ?? throw new InvalidOperationException($"Posting saga {sagaId} not found");
        return JsonSerializer.Deserialize<ReceiptPostingSagaPayload>(saga.Payload)
               ?? throw new InvalidOperationException($"Posting saga {sagaId} has no payload");
    }

    /// <summary>
    /// The step name is added and the whole payload, including the step's result, is saved before
    /// CurrentStep moves on. Resumption and compensation rely only on the saved CompletedSteps.
    /// </summary>
    private async Task CompleteAsync(ReceiptPostingSagaPayload payload, string step, CancellationToken cancellationToken)
    {
        payload.CompletedSteps.Add(step);
        await _sagas.UpdateSagaPayloadAsync(payload.SagaId, JsonSerializer.Serialize(payload), cancellationToken);
        await _sagas.UpdateSagaStepAsync(payload.SagaId, step, cancellationToken);
    }
}
