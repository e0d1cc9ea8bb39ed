using Telvonex.Axiom.Components.Primitives;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telvonex.Axiom.Components.Layout;

/// <summary>
/// A collapsible nav section with a 11px uppercase label on desktop, or a thin
/// `border-t` divider in icon-rail (collapsed) mode.
/// </summary>
public class SidebarGroup : ComponentBase
{
    /// <summary>Required. Shown as the uppercase header on desktop.</summary>
    [Parameter, EditorRequired] public string Label { get; set; } = string.Empty;

    /// <summary>Phosphor icon name for the group, reserved for future rail-mode rendering.</summary>
    [Parameter] public string? Icon { get; set; }

    /// <summary>Group of `<see cref="SidebarItem"/>` components or any nested markup.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }

    /// <summary>When true (default), the group starts expanded.</summary>
    [Parameter] public bool DefaultOpen { get; set; } = true;

    /// <summary>
    /// Forces the group open on the next parameter set. Useful for "open the group containing the
    /// current page" patterns. After firing once, the user can still collapse it.
    /// </summary>
    [Parameter] public bool ForceOpen { get; set; }

    /// <summary>Extra CSS classes applied to the outer wrapper.</summary>
    [Parameter] public string? Class { get; set; }

    /// <summary>
    /// True when the enclosing `Sidebar` is collapsed to icon rail mode. Sourced automatically
    /// via cascading value.
    /// </summary>
    [CascadingParameter(Name = "SidebarCollapsed")] public bool Collapsed { get; set; }

    /// <summary>
    /// Expansion is internal state seeded once from DefaultOpen; later DefaultOpen changes are
    /// ignored.
    /// </summary>
    private bool _expanded;
    private bool _appliedForceOpen;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Rail mode drops the header and always renders children, so collapsed groups can't hide
        // their icons; _expanded is kept for when the rail expands again.
        if (Collapsed)
        {
            builder.AddMarkupContent(0, "<div class=\"border-t border-border-muted/70 my-1.5 mx-3 first:border-t-0 first:mt-0\"></div>");
            builder.AddContent(1, ChildContent);
            return;
        }

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "flex flex-col pt-3 first:pt-1 " + Class);

        builder.OpenElement(4, "button");
        builder.AddAttribute(5, "type", "button");
        builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Toggle));
        builder.AddAttribute(7, "aria-expanded", _expanded ? "true" : "false");
        builder.AddAttribute(8, "class",
            "group/hdr w-full flex items-center justify-between gap-2 px-3 py-1 rounded-md " +
            "text-[11px] font-semibold uppercase tracking-[0.08em] text-text-faint " +
            "hover:text-text-muted transition-colors " +
            "focus-visible:outline-none focus-visible:ring-2 focus-visible:ring-ring");
        builder.OpenElement(9, "span");
        builder.AddAttribute(10, "class", "truncate");
        builder.AddContent(11, Label);
        builder.CloseElement();
        builder.OpenComponent<Primitives.Icon>(12);
        builder.AddComponentParameter(13, "Name", "caret-down");
        builder.AddComponentParameter(14, "Size", 12);
        // The caret is hidden until hover or focus while expanded, but always visible when folded
        // so closed groups stay recognisable.
        builder.AddComponentParameter(15, "Class",
            "shrink-0 opacity-0 group-hover/hdr:opacity-100 focus-visible:opacity-100 transition-[opacity,transform] duration-150 " +
            (_expanded ? "rotate-0" : "-rotate-90 opacity-100"));
        builder.CloseComponent();
        builder.CloseElement();

        if (_expanded)
        {
            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "flex flex-col gap-px mt-0.5");
            builder.AddAttribute(18, "style", "animation: axiom-fade-in 0.15s ease-out;");
            builder.AddContent(19, ChildContent);
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    protected override void OnInitialized()
    {
        _expanded = DefaultOpen;
    }

    /// <summary>
    /// ForceOpen acts on its rising edge only: it opens the group once, then the user may collapse
    /// it while ForceOpen stays true. Setting it false re-arms it for the next true.
    /// </summary>
    protected override void OnParametersSet()
    {
        if (ForceOpen && !_appliedForceOpen)
        {
            _expanded = true;
            _appliedForceOpen = true;
        }
        else if (!ForceOpen)
        {
            _appliedForceOpen = false;
        }
    }

    private void Toggle() => _expanded = !_expanded;
}
