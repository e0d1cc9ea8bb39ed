/*
 * Holds one saga run's persisted state, meaning its status, current step, retry count and error
 * text, with the whole payload kept as a serialized string rather than a typed object.
 */
namespace Telvonex.Dalrofen.Modules.Receipting.Domain.Saga;

/// <summary>
/// Saga execution state persisted to support restart recovery.
/// </summary>
internal class SagaExecutionLog
{
    public decimal SagaId { get; set; }
    public string SagaType { get; set; } = string.Empty;
    public string CorrelationId { get; set; } = string.Empty;
    public SagaStatus Status { get; set; }
    public string CurrentStep { get; set; } = string.Empty;
    public int RetryCount { get; set; }
    public string? ErrorMessage { get; set; }
    public string? ErrorDetails { get; set; }
    public string Payload { get; set; } = string.Empty;        // Serialized saga payload
    /// <summary>
    /// Both timestamps start at the UTC time the object is built.
    /// </summary>
    public DateTime CreatedAt { get; set; } = DateTime.UtcNow;
    public DateTime UpdatedAt { get; set; } = DateTime.UtcNow;
}
