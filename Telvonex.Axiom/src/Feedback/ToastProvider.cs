using Microsoft.AspNetCore.Components;
using Telvonex.Axiom.Components;
using Telvonex.Axiom.Components.Primitives;
using static Telvonex.Axiom.Components.Primitives.Button;
using Timer = System.Timers.Timer;

namespace Telvonex.Axiom.Components.Feedback;

/// <summary>
/// Holds the visible toasts in arrival order. Each toast has a one-shot timer keyed by its Id that
/// removes it after DurationMs.
/// </summary>
public class ToastProvider : ComponentBase, IDisposable
{
    // Layout-level mount: the consuming app places `<ToastProvider />` once
    // (e.g. app root / layout) and anything injecting `IToastService` anywhere
    // in the component tree drives it.

    [Inject] private IToastService ToastService { get; set; } = default!;

    private readonly List<ToastItem> _toasts = new();
    private readonly Dictionary<Guid, Timer> _timers = new();

    protected override void OnInitialized()
    {
        ToastService.OnShow += HandleToast;
    }

    private void HandleToast(ToastItem item)
    {
        // Item.Id is assumed to be unique. With a duplicate Id, the earlier timer is overwritten
        // in _timers and never disposed here, and Dismiss removes both toasts together.
        _toasts.Add(item);

        // System.Timers.Timer requires an interval greater than zero. A DurationMs of zero or less
        // throws here.
        var timer = new Timer(item.DurationMs);
        timer.Elapsed += (_, _) =>
        {
            // Hop to the renderer's sync context from the ThreadPool thread
            // this fires on.
            InvokeAsync(() => Dismiss(item.Id));
            // The timer disposes itself after firing, because it is AutoReset = false and will not
            // run again.
            timer.Dispose();
        };
        // AutoReset is false so the timer fires exactly once. Without this, the elapsed handler
        // would repeat every DurationMs.
        timer.AutoReset = false;
        timer.Start();
        _timers[item.Id] = timer;

        InvokeAsync(StateHasChanged);
    }

    private void Dismiss(Guid id)
    {
        // Dismissing an Id that is not present is a harmless no-op. This covers a timer firing
        // after a manual close.
        _toasts.RemoveAll(t => t.Id == id);

        if (_timers.Remove(id, out var timer))
        {
            // Stop the pending auto-dismiss so a manually-closed toast can't
            // later double-dismiss when its own timer would have fired.
            timer.Dispose();
        }

        // This runs on the renderer context: the timer path hops there through InvokeAsync, and
        // the button path arrives through an EventCallback.
        StateHasChanged();
    }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "fixed top-4 right-4 z-50 flex flex-col gap-2");

        foreach (var item in _toasts)
        {
            __builder.OpenComponent<Toast>(2);
            __builder.AddComponentParameter(3, "Item", item);
            __builder.AddComponentParameter(4, "OnDismiss", EventCallback.Factory.Create<Guid>(this, Dismiss));
            __builder.CloseComponent();
        }

        __builder.CloseElement();
    }

    public void Dispose()
    {
        ToastService.OnShow -= HandleToast;

        // Disposing the pending timers stops any callback from calling StateHasChanged on a
        // disposed component.
        foreach (var timer in _timers.Values)
        {
            timer.Dispose();
        }
        _timers.Clear();
    }
}
