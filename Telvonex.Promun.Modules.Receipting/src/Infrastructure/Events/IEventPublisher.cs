using Microsoft.Extensions.Logging;
using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;

namespace Telvonex.Dalrofen.Modules.Receipting.Infrastructure.Events;

/// <summary>Raises internal events without waiting on their handling.</summary>
internal interface IEventPublisher
{
    void PublishFireAndForget(IInternalEvent internalEvent);
}

/// <summary>Raised once a receipt has been posted (or synced).</summary>
internal sealed class ReceiptPostedEvent : IInternalEvent
{
    public string EventId { get; init; } = Guid.NewGuid().ToString("N");
    public DateTime OccurredAt { get; init; } = DateTime.UtcNow;
    public string CorrelationId { get; init; } = string.Empty;
    public Receipt Receipt { get; init; } = null!;
    public int ReceiptNumber { get; init; }
    public int MachineNumber { get; init; }
    public DateTime ReceiptDate { get; init; }
    public decimal TotalAmount { get; init; }
    public PaymentType PaymentType { get; init; }
}

/// <summary>
/// In-process publisher: the module has no subscribers of its own, so an event is recorded in the
/// log, where the host's sinks pick it up.
/// </summary>
internal sealed class LoggingEventPublisher : IEventPublisher
{
    private readonly ILogger<LoggingEventPublisher> _logger;

    public LoggingEventPublisher(ILogger<LoggingEventPublisher> logger) => _logger = logger;

    public void PublishFireAndForget(IInternalEvent internalEvent)
    {
        _ = Task.Run(() =>
        {
            try
            {
                _logger.LogInformation("Event {EventType} {EventId} at {OccurredAt:o}, correlation {CorrelationId}",
                    internalEvent.GetType().Name, internalEvent.EventId, internalEvent.OccurredAt, internalEvent.CorrelationId);
            }
            catch
            {
                // Fire-and-forget: a failing sink never reaches the publisher's caller.
            }
        });
    }
}
