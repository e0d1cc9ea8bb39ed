/*
 * Contract for internal events: an identifier, occurrence time and correlation identifier.
 */
namespace Telvonex.Dalrofen.Modules.Receipting.Infrastructure.Events;

internal interface IInternalEvent
{
    string EventId { get; }

    DateTime OccurredAt { get; }

    string CorrelationId { get; }
}
