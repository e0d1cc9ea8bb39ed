/*
 * Shows one confirmation prompt at a time when the injected dialog service raises OnShow, and
 * reports the user's choice back through the concrete DialogService's SetResult. HandleShow stores
 * the incoming options and asks for a render. The overlay is rendered only while options are held,
 * and OnAfterRenderAsync then locks page scrolling through a JS module that is imported once.
 * Confirm, Cancel and a backdrop click each set the result, clear the options and release the
 * lock. DisposeAsync unsubscribes from the event and releases the lock if it is still held.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Telvonex.Axiom.Components.Primitives;

namespace Telvonex.Axiom.Components.Feedback;

public class ConfirmDialog : ComponentBase, IAsyncDisposable
{
    [Inject] private IJSRuntime JS { get; set; } = default!;
    [Inject] private IDialogService DialogServiceRaw { get; set; } = default!;

    /// <summary>
    /// Options of the prompt being shown; null means nothing is rendered and no scroll lock should
    /// be held.
    /// </summary>
    private ConfirmOptions? _options;
    /// <summary>
    /// Concrete service used for SetResult; it stays null when the injected service is another
    /// IDialogService implementation, and then Confirm and Cancel clear the prompt without
    /// reporting a result.
    /// </summary>
    private DialogService? _dialogService;
    private IJSObjectReference? _jsModule;
    /// <summary>
    /// True between a lockBodyScroll call and its matching unlock, so repeat renders don't lock
    /// again and unlock runs only while locked.
    /// </summary>
    private bool _scrollLocked;

    protected override void OnInitialized()
    {
        _dialogService = DialogServiceRaw as DialogService;
        if (DialogServiceRaw is not null)
        {
            DialogServiceRaw.OnShow += HandleShow;
        }
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (_options is not null && !_scrollLocked)
        {
            // Set before the await, so a render that completes while the import or lock call is
            // still pending does not start a second lock.
            _scrollLocked = true;
            try
            {
                var module = await GetModule();
                await module.InvokeVoidAsync("lockBodyScroll");
            }
            catch (JSDisconnectedException) { }
        }
        else if (_options is null && _scrollLocked)
        {
            // Covers options cleared by some path other than Confirm or Cancel; after those two
            // the flag is already false and this branch is skipped.
            await UnlockScroll();
        }
    }

    private void HandleShow(ConfirmOptions options)
    {
        _options = options;
        // OnShow may be raised outside the renderer's synchronization context, so the render is
        // requested through InvokeAsync rather than by calling StateHasChanged directly.
        InvokeAsync(StateHasChanged);
    }

    private async Task Confirm()
    {
        _dialogService?.SetResult(true);
        // Clearing the options makes the render that the event callback triggers after this
        // handler drop the overlay.
        _options = null;
        await UnlockScroll();
    }

    private async Task Cancel()
    {
        _dialogService?.SetResult(false);
        _options = null;
        await UnlockScroll();
    }

    private async Task UnlockScroll()
    {
        // The flag is cleared before awaiting, so a second call during the JS round-trip returns
        // early instead of unlocking twice.
        if (!_scrollLocked) return;
        _scrollLocked = false;
        try
        {
            var module = await GetModule();
            await module.InvokeVoidAsync("unlockBodyScroll");
        }
        catch (JSDisconnectedException) { }
    }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        if (_options is not null)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "fixed inset-0 z-50 flex items-center justify-center");

            // Backdrop
            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", "absolute inset-0 bg-surface-overlay");
            // A click on the backdrop runs Cancel, so dismissing the overlay this way reports
            // false.
            __builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, Cancel));
            __builder.CloseElement();

            __builder.AddMarkupContent(5, "\r\n\r\n        \r\n        ");
            __builder.OpenElement(6, "div");
            __builder.AddAttribute(7, "class", "relative bg-surface-raised rounded-lg shadow-lg border border-border w-full max-w-md mx-4 p-6");
            __builder.OpenElement(8, "h3");
            __builder.AddAttribute(9, "class", "text-lg font-semibold text-text mb-2");
            __builder.AddContent(10, _options.Title);
            __builder.CloseElement();

            __builder.AddMarkupContent(11, "\r\n            ");
            __builder.OpenElement(12, "p");
            __builder.AddAttribute(13, "class", "text-sm text-text-muted mb-6");
            __builder.AddContent(14, _options.Message);
            __builder.CloseElement();

            __builder.AddMarkupContent(15, "\r\n            ");
            __builder.OpenElement(16, "div");
            __builder.AddAttribute(17, "class", "flex items-center justify-end gap-3");

            __builder.OpenElement(18, "button");
            __builder.AddAttribute(19, "type", "button");
            __builder.AddAttribute(20, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, Cancel));
            __builder.AddAttribute(21, "class", "px-4 py-2 text-sm font-medium text-text-muted hover:text-text\r\n                               bg-surface-sunken hover:bg-border-muted rounded-md transition-colors");
            __builder.AddContent(22, _options.CancelText);
            __builder.CloseElement();

            __builder.AddMarkupContent(23, "\r\n                ");
            __builder.OpenElement(24, "button");
            __builder.AddAttribute(25, "type", "button");
            __builder.AddAttribute(26, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, Confirm));
            // The Danger variant gets the danger colours; every other variant gets the accent
            // colours.
            __builder.AddAttribute(27, "class", "px-4 py-2 text-sm font-medium rounded-md transition-colors\r\n                               " + (_options.Variant == Alert.AlertVariant.Danger
            ? "bg-danger text-white hover:bg-danger/90"
            : "bg-accent text-accent-contrast hover:bg-accent-hover"));
            __builder.AddContent(28, _options.ConfirmText);
            __builder.CloseElement();

            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }

    /// <summary>
    /// Imports the module on first use and caches the reference in _jsModule for later lock, unlock
    /// and disposal calls.
    /// </summary>
    private async Task<IJSObjectReference> GetModule()
        => _jsModule ??= await JS.InvokeAsync<IJSObjectReference>(
            "import",
            "./_content/Telvonex.Axiom/js/theme.js");

    public async ValueTask DisposeAsync()
    {
        if (DialogServiceRaw is not null)
        {
            DialogServiceRaw.OnShow -= HandleShow;
        }

        try
        {
            // Unlocks only when a lock is held and the module was loaded, since without a module
            // reference there is nothing to call.
            if (_scrollLocked && _jsModule is not null)
            {
                await _jsModule.InvokeVoidAsync("unlockBodyScroll");
            }
            if (_jsModule is not null)
            {
                await _jsModule.DisposeAsync();
            }
        }
        catch (JSDisconnectedException) { }
        catch (TaskCanceledException) { }
    }
}
