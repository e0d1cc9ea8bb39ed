/*
 * Renders Items as an ordered list inside a navigation landmark, with an arrow Icon in its own
 * list item between neighbouring entries. The last entry always shows as plain text marked as the
 * current page, even if it has an Href. Earlier entries become links when Href is non-blank and
 * muted text otherwise. An empty list renders an empty ol.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telvonex.Axiom.Components.Layout;

public class Breadcrumb : ComponentBase
{
    [Parameter, EditorRequired]
    public List<BreadcrumbItem> Items { get; set; } = [];

    [Parameter]
    public string? Class { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "nav");
        builder.AddAttribute(1, "aria-label", "Breadcrumb");
        builder.AddAttribute(2, "class", Class);
        builder.OpenElement(3, "ol");
        builder.AddAttribute(4, "class", "flex items-center gap-1.5 text-sm");
        for (var i = 0; i < Items.Count; i++)
        {
            var item = Items[i];
            var isLast = i == Items.Count - 1;
            // The separator goes before every item except the first, so three items yield item,
            // arrow, item, arrow, item.
            if (i > 0)
            {
                builder.OpenElement(5, "li");
                builder.AddAttribute(6, "class", "text-text-faint");
                builder.OpenComponent<Telvonex.Axiom.Components.Primitives.Icon>(7);
                builder.AddComponentParameter(8, "Name", "arrow-right");
                builder.AddComponentParameter(9, "Size", 14);
                builder.CloseComponent();
                builder.CloseElement();
            }
            builder.OpenElement(10, "li");
            // Checked before Href so the current page is never rendered as a link.
            if (isLast)
            {
                builder.OpenElement(11, "span");
                builder.AddAttribute(12, "aria-current", "page");
                builder.AddAttribute(13, "class", "text-text font-medium");
                builder.AddContent(14, item.Label);
                builder.CloseElement();
            }
            else if (!string.IsNullOrWhiteSpace(item.Href))
            {
                builder.OpenElement(15, "a");
                builder.AddAttribute(16, "href", item.Href);
                builder.AddAttribute(17, "class", "text-text-muted hover:text-accent transition-colors");
                builder.AddContent(18, item.Label);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(19, "span");
                builder.AddAttribute(20, "class", "text-text-muted");
                builder.AddContent(21, item.Label);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Href defaults to null, which renders the entry as unlinked text unless it is last.
    /// </summary>
    public record BreadcrumbItem(string Label, string? Href = null);
}
