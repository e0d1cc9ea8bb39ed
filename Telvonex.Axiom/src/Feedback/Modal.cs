/*
 * Renders a dialog whose visibility depends only on the Open parameter, so the parent owns that
 * state and is asked to close the dialog through OpenChanged. While open it shows a backdrop, an
 * optional header row with a title or custom Header and a close button, the body and an optional
 * footer, with the width set by SizeClass. After each render OnAfterRenderAsync compares Open with
 * _scrollLocked. On opening it locks page scrolling and focuses the dialog, and on closing it
 * unlocks, using a JS module imported once and disposed in DisposeAsync. The close button,
 * backdrop clicks and Escape all go through Close.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Telvonex.Axiom.Components.Primitives;
using static Telvonex.Axiom.Components.Primitives.Button;

namespace Telvonex.Axiom.Components.Feedback;

public class Modal : ComponentBase, IAsyncDisposable
{
    [Inject] private IJSRuntime JS { get; set; } = default!;

    [Parameter] public ModalSize Size { get; set; } = ModalSize.Md;
    [Parameter] public bool Open { get; set; }
    /// <summary>
    /// Paired with Open for two-way binding; Close raises it with false but never changes Open
    /// itself, so the dialog stays rendered until the parent passes Open as false.
    /// </summary>
    [Parameter] public EventCallback<bool> OpenChanged { get; set; }
    [Parameter] public bool ShowCloseButton { get; set; } = true;
    [Parameter] public bool CloseOnBackdropClick { get; set; } = true;
    [Parameter] public bool CloseOnEscape { get; set; } = true;
    [Parameter] public string? Title { get; set; }
    [Parameter] public string? Description { get; set; }
    [Parameter] public RenderFragment? Header { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }
    [Parameter] public RenderFragment? Footer { get; set; }
    [Parameter] public EventCallback OnClose { get; set; }

    /// <summary>
    /// Per-instance id of 32 hex digits from the Guid's N format, linking the dialog's
    /// aria-labelledby to the title heading.
    /// </summary>
    private readonly string _titleId = $"axiom-modal-title-{Guid.NewGuid():N}";
    private IJSObjectReference? _jsModule;
    private bool _scrollLocked;
    /// <summary>
    /// Captured from the outer dialog element during render and used to move focus to it after
    /// opening.
    /// </summary>
    private ElementReference _dialogRef;

    private async Task<IJSObjectReference> GetModule()
        => _jsModule ??= await JS.InvokeAsync<IJSObjectReference>(
            "import",
            "./_content/Telvonex.Axiom/js/theme.js");

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Lock/focus only on a genuine false→true transition — repeat renders
        // while already open must not re-lock (two lock calls would need two
        // unlocks before the document returns to normal).
        if (Open && !_scrollLocked)
        {
            _scrollLocked = true;
            try
            {
                var module = await GetModule();
                await module.InvokeVoidAsync("lockBodyScroll");
                // Focusing the dialog element, which has tabindex -1, lets its onkeydown handler
                // receive Escape without the user clicking into it first.
                await _dialogRef.FocusAsync();
            }
            catch (JSDisconnectedException) { }
        }
        else if (!Open && _scrollLocked)
        {
            // Cleared before the awaits, as in the lock branch, so a render that completes during
            // the JS call does not unlock a second time.
            _scrollLocked = false;
            try
            {
                var module = await GetModule();
                await module.InvokeVoidAsync("unlockBodyScroll");
            }
            catch (JSDisconnectedException) { }
        }
    }

    /// <summary>
    /// Maps Size to a max-width class; Md and any value not listed fall to max-w-lg. For example,
    /// Size Lg puts max-w-2xl into the panel's class string.
    /// </summary>
    private string SizeClass => Size switch
    {
        ModalSize.Sm => "max-w-sm",
        ModalSize.Lg => "max-w-2xl",
        ModalSize.Xl => "max-w-4xl",
        ModalSize.Full => "max-w-[calc(100vw-2rem)]",
        _ => "max-w-lg",
    };

    public async Task Close()
    {
        // Returns at once when already closed, so OpenChanged and OnClose are not raised for a
        // dialog that isn't showing.
        if (!Open) return;
        await OpenChanged.InvokeAsync(false);
        // OnClose runs only after the OpenChanged callback has completed.
        await OnClose.InvokeAsync();
    }

    private Task HandleBackdropClick()
    {
        return CloseOnBackdropClick ? Close() : Task.CompletedTask;
    }

    private Task HandleKeyDown(KeyboardEventArgs e)
    {
        // Only the exact key value Escape closes the dialog, and only when CloseOnEscape is true;
        // any other key returns a completed task.
        return CloseOnEscape && e.Key == "Escape" ? Close() : Task.CompletedTask;
    }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        if (Open)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "fixed inset-0 z-50 flex items-center justify-center p-4 overflow-y-auto");
            __builder.AddAttribute(2, "style", "animation: axiom-fade-in 0.15s ease-out;");
            __builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, HandleKeyDown));
            // tabindex -1 makes the div focusable from code while keeping it out of the Tab order.
            __builder.AddAttribute(4, "tabindex", "-1");
            __builder.AddAttribute(5, "role", "dialog");
            __builder.AddAttribute(6, "aria-modal", "true");
            __builder.AddAttribute(7, "aria-labelledby", _titleId);
            // Stores the rendered element in _dialogRef so that OnAfterRenderAsync can focus it.
            __builder.AddElementReferenceCapture(8, value => _dialogRef = value);

            // Backdrop
            __builder.OpenElement(9, "div");
            __builder.AddAttribute(10, "class", "fixed inset-0 bg-surface-overlay");
            __builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleBackdropClick));
            __builder.AddAttribute(12, "aria-hidden", "true");
            __builder.CloseElement();

            __builder.AddMarkupContent(13, "\r\n\r\n        ");
            __builder.OpenElement(14, "div");
            __builder.AddAttribute(15, "class", "relative w-full " + SizeClass + " bg-surface-raised border border-border rounded-lg shadow-lg flex flex-col max-h-[calc(100vh-2rem)]");
            __builder.AddAttribute(16, "style", "animation: axiom-scale-in 0.18s ease-out;");
            // Stops clicks inside the panel from bubbling up to the outer dialog element.
            __builder.AddEventStopPropagationAttribute(17, "onclick", true);

            // The header row appears when Header, Title or the close button has something to show;
            // with ShowCloseButton false and no Header or Title, the row is left out entirely.
            if (Header is not null || !string.IsNullOrEmpty(Title) || ShowCloseButton)
            {
                __builder.OpenElement(18, "div");
                __builder.AddAttribute(19, "class", "flex items-start justify-between gap-4 px-5 py-4 border-b border-border-muted shrink-0");
                __builder.OpenElement(20, "div");
                __builder.AddAttribute(21, "class", "flex-1 min-w-0");
                // A custom Header replaces both the Title heading and the Description; Description
                // is shown only beneath a non-empty Title.
                if (Header is not null)
                {
                    __builder.AddContent(22, Header);
                }
                else if (!string.IsNullOrEmpty(Title))
                {
                    __builder.OpenElement(23, "h2");
                    __builder.AddAttribute(24, "id", _titleId);
                    __builder.AddAttribute(25, "class", "text-lg font-semibold text-text");
                    __builder.AddContent(26, Title);
                    __builder.CloseElement();
                    if (!string.IsNullOrEmpty(Description))
                    {
                        __builder.OpenElement(27, "p");
                        __builder.AddAttribute(28, "class", "mt-0.5 text-sm text-text-muted");
                        __builder.AddContent(29, Description);
                        __builder.CloseElement();
                    }
                }
                __builder.CloseElement();

                if (ShowCloseButton)
                {
                    __builder.OpenComponent<IconButton>(30);
                    __builder.AddComponentParameter(31, "Icon", "x");
                    __builder.AddComponentParameter(32, "AriaLabel", "Close");
                    __builder.AddComponentParameter(33, "Size", ButtonSize.Sm);
                    // The close button uses the same Close path as Escape and backdrop clicks, so
                    // it is also ignored while Open is false.
                    __builder.AddComponentParameter(34, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Close));
                    __builder.CloseComponent();
                }
                __builder.CloseElement();
            }

            __builder.OpenElement(35, "div");
            __builder.AddAttribute(36, "class", "flex-1 overflow-y-auto px-5 py-4");
            __builder.AddContent(37, ChildContent);
            __builder.CloseElement();

            if (Footer is not null)
            {
                __builder.OpenElement(38, "div");
                __builder.AddAttribute(39, "class", "flex items-center justify-end gap-2 px-5 py-3 border-t border-border-muted bg-surface-sunken/50 rounded-b-lg shrink-0");
                __builder.AddContent(40, Footer);
                __builder.CloseElement();
            }

            __builder.CloseElement();
            __builder.CloseElement();
        }
    }

    public async ValueTask DisposeAsync()
    {
        // A Modal disposed while still `Open` (e.g. from a stale `@if` branch
        // being torn down) releases the scroll lock on a best-effort basis
        // instead of leaving it stranded on the document; a vanished JS
        // runtime is tolerated.
        try
        {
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

    /// <summary>
    /// Size steps read by SizeClass; the Size parameter defaults to Md.
    /// </summary>
    public enum ModalSize
    {
        Sm,
        Md,
        Lg,
        Xl,
        Full,
    }
}
