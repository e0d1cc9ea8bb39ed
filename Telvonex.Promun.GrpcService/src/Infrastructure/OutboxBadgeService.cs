/*
 * Holds a failed-item count and raises OnChange when Update stores a different value.
 */
namespace Telvonex.Dalrofen.GrpcService.Infrastructure;

public sealed class OutboxBadgeService
{
    private int _failedCount;

    public int FailedCount => _failedCount;

    public event Action? OnChange;

    public void Update(int failedCount)
    {
        // Repeated equal values raise no event.
        if (_failedCount == failedCount)
            return;

        _failedCount = failedCount;
        OnChange?.Invoke();
    }
}
