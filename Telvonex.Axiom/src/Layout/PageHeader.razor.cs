namespace Telvonex.Axiom.Components.Layout;

using Telvonex.Axiom.Components.Primitives;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

/// <summary>
/// Standard page header with title, optional description, breadcrumbs, actions, and meta row.
/// </summary>
public class PageHeader : ComponentBase
{
    /// <summary>
    /// Gets or sets the page title.
    /// </summary>
    [Parameter, EditorRequired]
    public string Title { get; set; } = "";

    /// <summary>
    /// Gets or sets the optional description text.
    /// </summary>
    [Parameter]
    public string? Description { get; set; }

    /// <summary>
    /// Gets or sets the optional icon name.
    /// </summary>
    [Parameter]
    public string? Icon { get; set; }

    /// <summary>
    /// Gets or sets the optional breadcrumbs content.
    /// </summary>
    [Parameter]
    public RenderFragment? Breadcrumbs { get; set; }

    /// <summary>
    /// Gets or sets the optional actions content (buttons).
    /// </summary>
    [Parameter]
    public RenderFragment? Actions { get; set; }

    /// <summary>
    /// Gets or sets the optional meta row content (below the header).
    /// </summary>
    [Parameter]
    public RenderFragment? Meta { get; set; }

    /// <summary>
    /// Gets or sets additional CSS classes.
    /// </summary>
    [Parameter]
    public string? Class { get; set; }

    /// <summary>
    /// The breadcrumbs, title row and meta row render in a fixed top-to-bottom order, and each
    /// optional part is omitted when null.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        // A null Class leaves the outer div with no class attribute at all.
        __builder.AddAttribute(1, "class", Class);
        if (Breadcrumbs != null)
        {
            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", "mb-3");
            __builder.AddContent(4, Breadcrumbs);
            __builder.CloseElement();
        }
        __builder.OpenElement(5, "div");
        // flex-wrap lets the Actions drop under the title on narrow screens instead of
        // overflowing.
        __builder.AddAttribute(6, "class", "flex items-start justify-between gap-4 flex-wrap");
        __builder.OpenElement(7, "div");
        // min-w-0 on this flex child and its inner block is needed for the h1 truncate to clip;
        // without it the title widens the row.
        __builder.AddAttribute(8, "class", "flex-1 min-w-0");
        __builder.OpenElement(9, "div");
        __builder.AddAttribute(10, "class", "flex items-center gap-3");
        // Icon names both the string parameter and the component type; OpenComponent<Icon>
        // resolves to the type, while the parameter supplies the name.
        if (!string.IsNullOrEmpty(Icon))
        {
            __builder.OpenElement(11, "div");
            __builder.AddAttribute(12, "class", "shrink-0 text-accent");
            __builder.OpenComponent<Icon>(13);
            __builder.AddComponentParameter(14, "Name", Icon);
            __builder.AddComponentParameter(15, "Size", 28);
            __builder.CloseComponent();
            __builder.CloseElement();
        }
        __builder.OpenElement(16, "div");
        __builder.AddAttribute(17, "class", "min-w-0");
        __builder.OpenElement(18, "h1");
        // truncate keeps a long title on one line and clips it with an ellipsis, while the
        // description below is left free to wrap.
        __builder.AddAttribute(19, "class", "text-2xl font-semibold text-text tracking-tight truncate");
        __builder.AddContent(20, Title);
        __builder.CloseElement();
        // An empty Description is treated like null, so no empty paragraph or top margin is left
        // under the title.
        if (!string.IsNullOrEmpty(Description))
        {
            __builder.OpenElement(21, "p");
            __builder.AddAttribute(22, "class", "mt-1 text-sm text-text-muted");
            __builder.AddContent(23, Description);
            __builder.CloseElement();
        }
        __builder.CloseElement();
        __builder.CloseElement();
        // This closes the title column; the Actions are then placed as a sibling in the same
        // wrapping row.
        __builder.CloseElement();
        if (Actions != null)
        {
            __builder.OpenElement(24, "div");
            // shrink-0 keeps the action buttons at full width, so only the title column gives up
            // space.
            __builder.AddAttribute(25, "class", "flex items-center gap-2 shrink-0");
            __builder.AddContent(26, Actions);
            __builder.CloseElement();
        }
        __builder.CloseElement();
        if (Meta != null)
        {
            __builder.OpenElement(27, "div");
            // The meta row wraps its items and spaces them with gap-3, so separators between
            // entries are not needed.
            __builder.AddAttribute(28, "class", "mt-4 flex flex-wrap items-center gap-3 text-sm text-text-muted");
            __builder.AddContent(29, Meta);
            __builder.CloseElement();
        }
        __builder.CloseElement();
    }
}
