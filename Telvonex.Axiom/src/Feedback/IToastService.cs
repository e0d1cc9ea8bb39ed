namespace Telvonex.Axiom.Components.Feedback;

/// <summary>
/// Display transient feedback to the user. Inject <c>IToastService</c> wherever you need to surface
/// a message: each call enqueues an item that the host <c>&lt;ToastProvider&gt;</c> animates in,
/// holds for the configured duration, then dismisses.
///
/// Wire up the provider once near the top of your app shell:
/// <code>
/// &lt;ToastProvider MaxVisible="5"&gt;
///     &lt;YourApp /&gt;
/// &lt;/ToastProvider&gt;
/// </code>
/// </summary>
public interface IToastService
{
    /// <summary>
    /// Show a success toast. Duration defaults to 5s; pass 0 for sticky.
    /// </summary>
    void Success(string message, int durationMs = 5000);

    /// <summary>
    /// Show an error toast. Duration defaults to 5s; pass 0 for sticky.
    /// </summary>
    void Error(string message, int durationMs = 5000);

    /// <summary>
    /// Show a warning toast. Duration defaults to 5s; pass 0 for sticky.
    /// </summary>
    void Warning(string message, int durationMs = 5000);

    /// <summary>
    /// Show an informational toast. Duration defaults to 5s; pass 0 for sticky.
    /// </summary>
    void Info(string message, int durationMs = 5000);

    /// <summary>
    /// Fires when a new toast is enqueued. The provider subscribes to this; apps generally don't.
    /// </summary>
    event Action<ToastItem>? OnShow;
}
