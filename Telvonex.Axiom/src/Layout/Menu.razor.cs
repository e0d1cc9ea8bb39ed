namespace Telvonex.Axiom.Components.Layout;

using Components.Primitives;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

/// <summary>
/// A dropdown menu that anchors a list of <see cref="MenuItem"/> and <see cref="MenuDivider"/> children to a trigger.
/// </summary>
public class Menu : ComponentBase
{
    /// <summary>
    /// Gets or sets the trigger render fragment (the element that toggles the menu).
    /// </summary>
    [Parameter, EditorRequired]
    public RenderFragment TriggerContent { get; set; } = default!;

    /// <summary>
    /// Gets or sets the menu child content (typically <see cref="MenuItem"/> and <see cref="MenuDivider"/>).
    /// </summary>
    [Parameter]
    public RenderFragment? ChildContent { get; set; }

    /// <summary>
    /// Gets or sets the placement of the menu panel relative to its trigger.
    /// </summary>
    [Parameter]
    public Dropdown.DropdownPlacement Placement { get; set; }

    /// <summary>
    /// Gets or sets an explicit width tailwind class on the panel (e.g. "min-w-48", "min-w-56", "w-72").
    /// </summary>
    [Parameter]
    public string? WidthClass { get; set; }

    /// <summary>
    /// Gets or sets an additional CSS class.
    /// </summary>
    [Parameter]
    public string? Class { get; set; }

    /// <summary>
    /// The trigger and the panel are both delegated to Dropdown; this component only supplies the
    /// defaults and the padded wrapper.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<Dropdown>(0);
        __builder.AddComponentParameter(1, "Placement", Placement);
        __builder.AddComponentParameter(2, "Class", Class);
        // When no width is given the panel falls back to "min-w-48", so an explicit empty string
        // disables the minimum width instead.
        __builder.AddComponentParameter(3, "WidthClass", WidthClass ?? "min-w-48");
        __builder.AddAttribute(4, "Trigger", (RenderFragment)((__builder2) =>
        {
            // TriggerContent is EditorRequired but not checked here; a null fragment simply
            // renders an empty trigger.
            __builder2.AddContent(5, TriggerContent);
        }));
        __builder.AddAttribute(6, "Content", (RenderFragment)((__builder2) =>
        {
            // The py-1 wrapper pads the list top and bottom so the first and last items do not
            // touch the panel edge.
            __builder2.OpenElement(7, "div");
            __builder2.AddAttribute(8, "class", "py-1");
            __builder2.AddContent(9, ChildContent);
            __builder2.CloseElement();
        }));
        // A chosen item closes the menu; MenuItem itself does not.
        __builder.AddComponentParameter(10, "CloseOnContentClick", true);
        __builder.CloseComponent();
    }
}
