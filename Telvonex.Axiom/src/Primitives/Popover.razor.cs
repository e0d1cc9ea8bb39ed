using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telvonex.Axiom.Components.Primitives;

/// <summary>
/// A popover/dropdown panel designed to float above the page.
///
/// <para>
/// Unlike <c>DropdownMenu</c> (which requires <c>MenuItem</c> children), <c>Popover</c>
/// provides only a plain floating panel (border, background, shadow) — the consumer
/// controls the contents through <see cref="ChildContent"/>.
/// </para>
///
/// <para>
/// <b>Two operating modes</b>
/// </para>
/// <list type="bullet">
///   <item>
///     <b>Uncontrolled</b> — opens when the trigger is clicked, or when you call
///     <see cref="Toggle"/> / <see cref="Close"/> via a ref.
///   </item>
///   <item>
///     <b>Controlled</b> — set <see cref="Open"/> two-way; the consumer owns the bool and
///     this component just reflects state changes through <see cref="OpenChanged"/>.
///   </item>
/// </list>
///
/// <para>
/// <b>Using as a dropdown list</b> (e.g. a user combobox with a text input + list) — the
/// consumer puts the full <c>&lt;input&gt;</c> markup inside <see cref="Trigger"/> and
/// the list inside <see cref="ChildContent"/> with availability styling on
/// <c>&lt;li&gt;</c> elements directly. Focus stays in the input for keyboard-driven
/// nav; mouse/touch selections use <c>onmousedown:preventDefault</c> on the trigger to
/// prevent the input from losing focus when a user clicks a list item.
/// </para>
/// </summary>
public class Popover : ComponentBase
{
    // ── Placement ────────────────────────────────────────────────

    /// <summary>Corner to align the panel against. Default: <see cref="PopoverPlacement.Bottom"/>.</summary>
    [Parameter]
    public PopoverPlacement Placement { get; set; } = PopoverPlacement.Bottom;

    // ── Content ──────────────────────────────────────────────────

    /// <summary>
    /// The popover contents. Everything inside — list items, input fields, dividers — is the
    /// consumer's responsibility. <c>Popover</c> only provides the floating container and the
    /// open/close logic.
    /// </summary>
    [Parameter] [EditorRequired]
    public RenderFragment? ChildContent { get; set; }

    /// <summary>
    /// The element that opens the popover when clicked. Can be anything from a simple
    /// icon button to a full <c>&lt;input&gt;</c> — useful for combobox patterns where
    /// the trigger already has typed text.
    /// </summary>
    [Parameter] [EditorRequired]
    public RenderFragment? Trigger { get; set; }

    /// <summary>
    /// Additional CSS classes for the root <c>&lt;div&gt;</c> wrapper.
    /// Width can be set here.
    /// </summary>
    [Parameter]
    public string? Class { get; set; }

    /// <summary>Two-way bound open state. Set to <c>true</c> or call <see cref="Toggle"/>.</summary>
    [Parameter]
    public bool Open { get; set; }

    [Parameter]
    public EventCallback<bool> OpenChanged { get; set; }

    /// <summary>
    /// Copies Open over the internal state only when the parameter value changes, so an
    /// unrelated parent render does not reset an uncontrolled popover.
    /// </summary>
    protected override void OnParametersSet()
    {
        if (Open != _lastOpenParam)
        {
            _lastOpenParam = Open;
            _open = Open;
        }
    }

    // ── Markup ───────────────────────────────────────────────────

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", $"relative inline-block {Class}");
        // focusout bubbles from any descendant, so tabbing out of the trigger input or the panel
        // contents both reach this handler.
        builder.AddAttribute(2, "onfocusout", EventCallback.Factory.Create<FocusEventArgs>(this, HandleFocusOut));
        // tabindex -1 makes the wrapper focusable by script but not by Tab, so it can take part in
        // focus events.
        builder.AddAttribute(3, "tabindex", "-1");
        builder.AddAttribute(13, "onfocusin", EventCallback.Factory.Create<FocusEventArgs>(this, HandleFocusIn));

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Toggle));
        builder.AddAttribute(6, "class", "inline-block");
        builder.AddContent(7, Trigger);
        builder.CloseElement();

        if (_open)
        {
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class",
                "absolute z-50 min-w-max rounded-md border border-border bg-surface-raised shadow-lg\r\n                    " + PlacementClass);
            // The keyframes named here must be defined in the app stylesheet. Without them the
            // panel simply appears with no animation.
            builder.AddAttribute(10, "style", "animation: axiom-scale-in 0.12s ease-out;");
            builder.AddAttribute(11, "role", "dialog");
            builder.AddContent(12, ChildContent);
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    // ── Open/close API ───────────────────────────────────────────

    /// <summary>Toggle the open state. Useful for non-standard triggers.</summary>
    public async Task Toggle()
    {
        // Toggle always notifies the parent. The toggled state holds until the parent changes
        // Open.
        _open = !_open;
        await OpenChanged.InvokeAsync(_open);
    }

    /// <summary>Programmatically close the popover on external trigger.</summary>
    public async Task Close()
    {
        // Skipping when already closed avoids an OpenChanged(false) on every focusout while
        // closed.
        if (!_open) return;
        _open = false;
        await OpenChanged.InvokeAsync(_open);
    }

    // ── Internal state ───────────────────────────────────────────
    private bool _open;
    private bool _lastOpenParam;
    private int _focusVersion;

    private void HandleFocusIn(FocusEventArgs _)
    {
        _focusVersion++;
    }

    /// <summary>Focus-out handler for the <c>&lt;input&gt;</c>. When a user clicks a list
    /// item, <c>onmousedown:preventDefault</c> prevents the input from losing focus, so
    /// this never fires during mouse selection — that's the intent. This fires if the user
    /// tabs away (focus moves entirely out of the dropdown context), which is a valid close
    /// path even without keyboard nav support.</summary>
    private async Task HandleFocusOut(FocusEventArgs _)
    {
        // The delay lets a click inside the panel or trigger be processed before the close.
        // Without it, focus moving to a panel button would close the popover first and drop the
        // click.
        var version = ++_focusVersion;
        await Task.Delay(120);
        // A focusin inside the wrapper during the delay means focus stayed within the popover.
        if (version != _focusVersion) return;
        await Close();
    }

    /// <summary>Computed CSS classes for the floating panel from <see cref="Placement"/>.</summary>
    private string PlacementClass => Placement switch
    {
        PopoverPlacement.Top       => "bottom-full left-1/2 -translate-x-1/2 mb-2",
        PopoverPlacement.TopStart  => "bottom-full left-0 mb-2",
        PopoverPlacement.TopEnd    => "bottom-full right-0 mb-2",
        PopoverPlacement.Left      => "right-full top-1/2 -translate-y-1/2 mr-2",
        PopoverPlacement.Right     => "left-full top-1/2 -translate-y-1/2 ml-2",
        PopoverPlacement.BottomStart => "top-full left-0 mt-2",
        PopoverPlacement.BottomEnd => "top-full right-0 mt-2",
        _ => "top-full left-1/2 -translate-x-1/2 mt-2",
    };

    /// <summary>
    /// Bottom is the default. Any value not matched in PlacementClass, including Bottom, centres
    /// the panel below the trigger.
    /// </summary>
    public enum PopoverPlacement
    {
        Top,
        Bottom,
        Left,
        Right,
        BottomStart,
        BottomEnd,
        TopStart,
        TopEnd
    }
}
