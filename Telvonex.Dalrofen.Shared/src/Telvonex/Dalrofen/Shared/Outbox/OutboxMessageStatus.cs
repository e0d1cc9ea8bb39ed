/*
 * Explicit numeric values 0 to 2 keep stored integers stable if the members are reordered.
 */
namespace Telvonex.Dalrofen.Shared.Outbox;

public enum OutboxMessageStatus
{
    Pending = 0,
    Processed = 1,
    Failed = 2
}
