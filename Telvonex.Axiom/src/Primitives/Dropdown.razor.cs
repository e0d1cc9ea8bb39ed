using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace Telvonex.Axiom.Components.Primitives;

/// <summary>
/// Button-like menu that renders Trigger always and Content only while open. Opening one instance
/// closes every other open instance sharing its JS runtime, tracked in a static set.
/// </summary>
public class Dropdown : ComponentBase, IAsyncDisposable
{
    [Inject] private IJSRuntime JS { get; set; } = default!;

    private bool _isOpen = false;
    /// <summary>
    /// True only once dropdown.js has positioned the panel for the current open. While Fixed and
    /// false, the panel renders invisible so it can be measured without showing at its unpositioned
    /// spot.
    /// </summary>
    private bool _anchored = false;
    private ElementReference _triggerRef;
    private ElementReference _panelRef;
    private IJSObjectReference? _module;
    /// <summary>
    /// Handle returned by dropdown.js "anchor". Non-null means JS positioning is live and must be
    /// disposed when the panel closes.
    /// </summary>
    private IJSObjectReference? _anchorHandle;

    /// <summary>
    /// Keeps only one dropdown open at a time.
    /// Not disposed — class-level static.
    /// </summary>
    private static readonly HashSet<Dropdown> _openInstances = new();

    public enum DropdownPlacement
    {
        BottomLeft,
        BottomRight,
        TopLeft,
        TopRight
    }

    // ── Parameters ──────────────────────────────────────────────

    [Parameter, EditorRequired]
    public RenderFragment Trigger { get; set; } = null!;

    [Parameter, EditorRequired]
    public RenderFragment Content { get; set; } = null!;

    [Parameter]
    public DropdownPlacement Placement { get; set; } = DropdownPlacement.BottomLeft;

    /// <summary>Whether clicking inside the content closes the dropdown. Defaults to false, since
    /// pickers keep the panel open while their content is clicked and close it themselves.</summary>
    [Parameter]
    public bool CloseOnContentClick { get; set; }

    /// <summary>Extra CSS classes for the outer wrapper div.</summary>
    [Parameter]
    public string? Class { get; set; }

    /// <summary>
    /// Width class for the content panel (e.g. "min-w-56"). Defaults to "min-w-48".
    /// </summary>
    [Parameter]
    public string? WidthClass { get; set; } = "min-w-48";

    /// <summary>
    /// Render the panel in a fixed-position overlay layer, measured against the
    /// trigger on open. Use this for dropdowns inside stacking contexts (sidebar)
    /// so the panel can't be clipped or covered by later UI.
    /// </summary>
    [Parameter]
    public bool Fixed { get; set; }

    /// <summary>Whether the dropdown is currently open.</summary>
    public bool IsOpen => _isOpen;

    // ── Markup ───────────────────────────────────────────────────

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        // "inline-block" is added only when the caller passes no Class, so a caller's Class fully
        // controls the display mode.
        builder.AddAttribute(1, "class", $"relative {Class} {(string.IsNullOrEmpty(Class) ? "inline-block" : "")}");

        // Trigger
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Toggle));
        // Stops the trigger click from reaching ancestors, so an enclosing click handler does not
        // immediately undo the toggle.
        builder.AddEventStopPropagationAttribute(4, "onclick", true);
        builder.AddAttribute(5, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, HandleKeyDown));
        builder.AddAttribute(6, "aria-haspopup", "true");
        builder.AddAttribute(7, "aria-expanded", _isOpen ? "true" : "false");
        builder.AddElementReferenceCapture(8, element => _triggerRef = element);
        builder.AddContent(9, Trigger);
        builder.CloseElement();

        // The backdrop and panel exist only while open, so Content is built and torn down on every
        // open and close.
        if (_isOpen)
        {
            // Click-away backdrop
            builder.OpenElement(10, "div");
            // A full-viewport layer at z-40, one below the panel's z-50, so any click outside the
            // panel lands here and closes the dropdown.
            builder.AddAttribute(11, "class", "fixed inset-0 z-40");
            builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Close));
            builder.AddEventStopPropagationAttribute(13, "onclick", true);
            builder.CloseElement();

            // Panel
            builder.OpenElement(14, "div");
            // With Fixed, the corner classes are omitted because dropdown.js places the panel. The
            // panel stays invisible until _anchored is set.
            builder.AddAttribute(15, "class",
                $"{(Fixed ? "fixed" : "absolute")} z-50 {(Fixed ? string.Empty : PlacementClass)} {WidthClass} {(Fixed && !_anchored ? "invisible" : string.Empty)}");
            // Stops clicks inside the panel from reaching the backdrop or ancestors.
            // When CloseOnContentClick is set, a click inside the panel closes the dropdown.
            builder.AddEventStopPropagationAttribute(16, "onclick", true);
            if (CloseOnContentClick)
                builder.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Close));
            builder.AddElementReferenceCapture(17, element => _panelRef = element);
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "bg-surface-raised border border-border rounded-md shadow-md overflow-hidden");
            builder.AddContent(20, Content);
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    // ── Public API ───────────────────────────────────────────────

    /// <summary>Toggles the dropdown open or closed.</summary>
    public void Toggle()
    {
        if (_isOpen)
            Close();
        else
            Open();
    }

    /// <summary>Handles keyboard events: Escape closes, Arrow-Down opens.</summary>
    private void HandleKeyDown(KeyboardEventArgs e)
    {
        // Escape goes through Close, which does nothing when already closed. ArrowDown only opens
        // and never closes.
        if (e.Key == "Escape")
        {
            Close();
        }
        else if (e.Key == "ArrowDown" && !_isOpen)
        {
            Open();
        }
    }

    /// <summary>Closes the dropdown programmatically.</summary>
    public void Close()
    {
        // The early return keeps repeated Close calls from re-rendering and keeps the static set
        // consistent.
        if (!_isOpen) return;
        _isOpen = false;
        lock (_openInstances)
            _openInstances.Remove(this);
        StateHasChanged();
    }

    /// <summary>Opens the dropdown programmatically.</summary>
    public void Open()
    {
        // Close any other open dropdown so only one is open at a time.
        Dropdown[] others;
        lock (_openInstances)
            others = _openInstances.Where(o => ReferenceEquals(o.JS, JS)).ToArray();
        foreach (var other in others)
            if (!ReferenceEquals(other, this))
                other.Close();
        // Other instances are closed first from a snapshot, because Close mutates _openInstances
        // during the loop.
        _isOpen = true;
        lock (_openInstances)
            _openInstances.Add(this);
        StateHasChanged();
    }

    // ── CSS helpers ──────────────────────────────────────────────

    private string PlacementClass => Placement switch
    {
        DropdownPlacement.BottomLeft  => "top-full left-0 mt-1",
        DropdownPlacement.BottomRight => "top-full right-0 mt-1",
        DropdownPlacement.TopLeft     => "bottom-full left-0 mb-1",
        DropdownPlacement.TopRight    => "bottom-full right-0 mb-1",
        _                             => "top-full left-0 mt-1"
    };

    /// <summary>Corner keys understood by dropdown.js.</summary>
    private string PlacementKey => Placement switch
    {
        DropdownPlacement.BottomLeft  => "bottom-left",
        DropdownPlacement.BottomRight => "bottom-right",
        DropdownPlacement.TopLeft     => "top-left",
        DropdownPlacement.TopRight    => "top-right",
        _                             => "bottom-left"
    };

    // ── Fixed-position anchoring (dropdown.js) ───────────────────

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Non-fixed dropdowns position purely with CSS and never load the JS module.
        if (!Fixed)
            return;

        // Anchoring needs _panelRef, which is only captured after a render with _isOpen true. That
        // is why this runs after render rather than in Open.
        if (_isOpen && !_anchored)
        {
            // The panel is in the DOM for this render (invisible), so it can be measured.
            _module ??= await JS.InvokeAsync<IJSObjectReference>(
                "import", "./_content/Telvonex.Axiom/js/dropdown.js");
            // A Fixed dropdown reopened before the after-render cleanup ran still holds the
            // previous handle when this overwrites it.
            _anchorHandle = await _module.InvokeAsync<IJSObjectReference>(
                "anchor", _triggerRef, _panelRef, PlacementKey);
            _anchored = true;
            // The second render removes "invisible". _anchored now being true stops this branch
            // from anchoring again.
            StateHasChanged(); // render now-positioned instead of invisible
        }
        else if (!_isOpen && _anchorHandle is not null)
        {
            await DisposeAnchorAsync();
        }
    }

    private async Task DisposeAnchorAsync()
    {
        if (_anchorHandle is null) return;
        try
        {
            await _anchorHandle.InvokeVoidAsync("dispose");
            await _anchorHandle.DisposeAsync();
        }
        catch (JSDisconnectedException) { }
        _anchorHandle = null;
        _anchored = false;
    }

    public async ValueTask DisposeAsync()
    {
        // Removal comes first so a disposed instance is never targeted by another dropdown's Open.
        lock (_openInstances)
            _openInstances.Remove(this);
        await DisposeAnchorAsync();
        if (_module is not null)
        {
            try { await _module.DisposeAsync(); } catch (JSDisconnectedException) { }
        }
    }
}
