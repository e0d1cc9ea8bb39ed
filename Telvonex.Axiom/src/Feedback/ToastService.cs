/*
 * Publishes toast requests by raising OnShow with a new ToastItem. The four methods differ only in
 * the variant they pass, and Error maps to Danger. Each item gets a fresh Guid, so identical
 * messages stay distinct. Duration defaults to 5000 ms and is passed on unchecked. With no
 * subscriber, the toast is silently dropped.
 */
namespace Telvonex.Axiom.Components.Feedback;

public sealed class ToastService : IToastService
{
    public event Action<ToastItem>? OnShow;

    public void Success(string message, int durationMs = 5000) =>
        OnShow?.Invoke(new ToastItem(Guid.NewGuid(), Alert.AlertVariant.Success, message, durationMs));

    public void Error(string message, int durationMs = 5000) =>
        OnShow?.Invoke(new ToastItem(Guid.NewGuid(), Alert.AlertVariant.Danger, message, durationMs));

    public void Warning(string message, int durationMs = 5000) =>
        OnShow?.Invoke(new ToastItem(Guid.NewGuid(), Alert.AlertVariant.Warning, message, durationMs));

    public void Info(string message, int durationMs = 5000) =>
        OnShow?.Invoke(new ToastItem(Guid.NewGuid(), Alert.AlertVariant.Info, message, durationMs));
}

public record ToastItem(Guid Id, Alert.AlertVariant Variant, string Message, int DurationMs);
