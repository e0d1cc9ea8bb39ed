using Telvonex.Dalrofen.Modules.Receipting.Domain.Saga;
using System.Data;

namespace Telvonex.Dalrofen.Modules.Receipting.Persistence;

/// <summary>
/// Persists posting-run state, so a run can be resumed or rolled back after a failure.
/// </summary>
internal interface ISagaRepository
{
    /// <summary>
    /// Creates a new SAGA execution log
    /// </summary>
    Task<SagaExecutionLog> CreateSagaAsync(SagaExecutionLog saga, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets SAGA by ID
    /// </summary>
    Task<SagaExecutionLog?> GetSagaByIdAsync(decimal sagaId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets SAGA by correlation ID
    /// </summary>
    Task<SagaExecutionLog?> GetSagaByCorrelationIdAsync(string correlationId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Updates SAGA step/checkpoint
    /// </summary>
    Task UpdateSagaStepAsync(decimal sagaId, string currentStep, CancellationToken cancellationToken = default);

    /// <summary>
    /// Updates SAGA status
    /// </summary>
    Task UpdateSagaStatusAsync(decimal sagaId, SagaStatus status, string? currentStep = null, string? errorMessage = null, string? errorDetails = null, CancellationToken cancellationToken = default);

    /// <summary>
    /// Updates SAGA payload
    /// </summary>
    Task UpdateSagaPayloadAsync(decimal sagaId, string payload, CancellationToken cancellationToken = default);

    /// <summary>
    /// Increments SAGA retry count
    /// </summary>
    Task IncrementRetryCountAsync(decimal sagaId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets running SAGAs (for recovery)
    /// </summary>
    Task<List<SagaExecutionLog>> GetRunningSagasAsync(CancellationToken cancellationToken = default);
    /// <summary>
    /// Issues the next run id inside the caller's transaction, so the id and the run row commit
    /// together.
    /// </summary>
    Task<decimal> GetNextSagaIdAsync(IDbConnection connection, IDbTransaction transaction, CancellationToken cancellationToken = default);
}
