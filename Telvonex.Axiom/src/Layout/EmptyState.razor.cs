/*
 * Renders a centred placeholder column. It contains an Icon at Size 48 when IconName is non-empty,
 * the Title heading, an optional Description paragraph and, when given, the Action fragment as-is.
 * Class is appended to the wrapper.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telvonex.Axiom.Components.Layout;

public class EmptyState : ComponentBase
{
    [Parameter]
    public string? IconName { get; set; }

    [Parameter, EditorRequired]
    public string Title { get; set; } = "";

    [Parameter]
    public string? Description { get; set; }

    [Parameter]
    public RenderFragment? Action { get; set; }

    [Parameter]
    public string? Class { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "flex flex-col items-center justify-center py-12 px-6 text-center " + Class);
        if (!string.IsNullOrEmpty(IconName))
        {
            builder.OpenComponent<Telvonex.Axiom.Components.Primitives.Icon>(2);
            builder.AddComponentParameter(3, "Name", IconName);
            builder.AddComponentParameter(4, "Size", 48);
            builder.AddComponentParameter(5, "Class", "text-text-faint mb-4");
            builder.CloseComponent();
        }
        // The heading is rendered even when Title is empty, unlike the icon and description, which
        // are skipped on null or empty.
        builder.OpenElement(6, "h3");
        builder.AddAttribute(7, "class", "text-lg font-medium text-text mb-1");
        builder.AddContent(8, Title);
        builder.CloseElement();
        if (!string.IsNullOrEmpty(Description))
        {
            builder.OpenElement(9, "p");
            builder.AddAttribute(10, "class", "text-sm text-text-muted mb-4 max-w-sm");
            builder.AddContent(11, Description);
            builder.CloseElement();
        }
        // Action is added without a wrapper, so its own markup sets its spacing below the
        // description's bottom margin.
        if (Action != null)
        {
            builder.AddContent(12, Action);
        }
        builder.CloseElement();
    }
}
