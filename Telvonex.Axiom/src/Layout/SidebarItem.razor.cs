using Telvonex.Axiom.Components.Primitives;
using static Telvonex.Axiom.Components.Layout.Badge;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telvonex.Axiom.Components.Layout;

/// <summary>
/// A single nav entry. Pass an <see cref="Href"/> to render as a link, or leave it unset and
/// handle <see cref="OnClick"/> to render a button. Active items get an accent-tinted background
/// and accent text.
/// </summary>
public class SidebarItem : ComponentBase
{
    /// <summary>Required. The label shown on desktop alongside the icon; shown as `title` when collapsed.</summary>
    [Parameter, EditorRequired] public string Label { get; set; } = string.Empty;

    /// <summary>Phosphor icon name, e.g. `"house"`, `"gear-six"`, `"user"`.</summary>
    [Parameter] public string? Icon { get; set; }

    /// <summary>When set, renders as an `<a>`. Leave unset to render a `<button>` and use <see cref="OnClick"/> for navigation.</summary>
    [Parameter] public string? Href { get; set; }

    /// <summary>Optional label rendered to the right of the label as a `<c>Badge</c>` (e.g. `"New"`, `"3"`).</summary>
    [Parameter] public string? BadgeText { get; set; }

    /// <summary>Badge variant. Defaults to <c>Accent</c>.</summary>
    [Parameter] public BadgeVariant BadgeVariant { get; set; } = BadgeVariant.Accent;

    /// <summary>When true, renders the active state (accent background and text + `aria-current="page"`).</summary>
    [Parameter] public bool Active { get; set; }

    /// <summary>Fires when the item is clicked, for links as well as buttons.</summary>
    [Parameter] public EventCallback OnClick { get; set; }

    /// <summary>Extra CSS classes applied to the inner interactive element.</summary>
    [Parameter] public string? Class { get; set; }

    /// <summary>
    /// True when the enclosing <c>Sidebar</c> is collapsed to icon rail mode. Sourced automatically
    /// via cascading value; labels, badge and text are hidden in this state and the item relies
    /// on <c>title</c> for the label tooltip.
    /// </summary>
    [CascadingParameter(Name = "SidebarCollapsed")] public bool Collapsed { get; set; }

    /// <summary>
    /// Class is appended last so callers can add to, or through ordering override, the built-in
    /// utilities.
    /// </summary>
    private string ItemClass =>
        "w-full flex items-center gap-2.5 h-9 px-3 rounded-md text-sm transition-colors " +
        "focus-visible:outline-none focus-visible:ring-2 focus-visible:ring-ring " +
        (Collapsed ? "justify-center " : "") +
        (Active
            ? "bg-accent-muted text-accent font-medium "
            : "text-text-muted hover:bg-border-muted/60 hover:text-text ") +
        Class;

    /// <summary>
    /// Shared body for both the link and the button variant, so their content can't drift apart.
    /// </summary>
    private RenderFragment Content => __builder =>
    {
        if (!string.IsNullOrEmpty(Icon))
        {
            __builder.OpenComponent<Primitives.Icon>(0);
            __builder.AddComponentParameter(1, "Name", Icon);
            __builder.AddComponentParameter(2, "Size", 18);
            // The icon stays visible in rail mode and is the only visual content there.
            __builder.AddComponentParameter(3, "Class", $"shrink-0 {(Active ? "text-accent" : "text-text-faint")}");
            __builder.CloseComponent();
        }
        // Label and badge are dropped when collapsed; the title attribute then carries the label.
        if (!Collapsed)
        {
            __builder.OpenElement(4, "span");
            __builder.AddAttribute(5, "class", "flex-1 truncate text-left");
            __builder.AddContent(6, Label);
            __builder.CloseElement();
            if (!string.IsNullOrEmpty(BadgeText))
            {
                __builder.OpenComponent<Badge>(7);
                __builder.AddComponentParameter(8, "Variant", BadgeVariant);
                __builder.AddComponentParameter(9, "Size", BadgeSize.Sm);
                __builder.AddComponentParameter(10, "ChildContent", (RenderFragment)(badge => badge.AddContent(0, BadgeText)));
                __builder.CloseComponent();
            }
        }
    };

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Any non-empty Href selects a link; null or empty falls back to a button with type
        // "button" so it never submits an enclosing form.
        if (!string.IsNullOrEmpty(Href))
        {
            builder.OpenElement(0, "a");
            builder.AddAttribute(1, "href", Href);
        }
        else
        {
            builder.OpenElement(2, "button");
            builder.AddAttribute(3, "type", "button");
        }
        // The click handler is attached to links too, so OnClick fires alongside normal link
        // navigation.
        builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleClick));
        // A null value makes Blazor omit the attribute, so the tooltip and aria-current appear
        // only when they apply.
        builder.AddAttribute(5, "title", Collapsed ? Label : null);
        builder.AddAttribute(6, "aria-current", Active ? "page" : null);
        builder.AddAttribute(7, "class", ItemClass);
        builder.AddContent(8, Content);
        builder.CloseElement();
    }

    private Task HandleClick() => OnClick.InvokeAsync();
}
