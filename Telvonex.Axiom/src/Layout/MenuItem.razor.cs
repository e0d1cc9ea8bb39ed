namespace Telvonex.Axiom.Components.Layout;

using System.Threading.Tasks;
using Telvonex.Axiom.Components.Primitives;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

/// <summary>
/// A single entry inside a <see cref="Menu"/>. Renders an optional icon and a label.
/// </summary>
public class MenuItem : ComponentBase
{
    /// <summary>
    /// Gets or sets the icon name (Axiom icon system).
    /// </summary>
    [Parameter]
    public string? IconName { get; set; }

    /// <summary>
    /// Gets or sets the body text.
    /// </summary>
    [Parameter, EditorRequired]
    public string Label { get; set; } = "";

    /// <summary>
    /// Gets or sets whether this item is disabled.
    /// </summary>
    [Parameter]
    public bool Disabled { get; set; }

    /// <summary>
    /// Gets or sets the callback fired when the item is clicked.
    /// </summary>
    [Parameter]
    public EventCallback OnClick { get; set; }

    /// <summary>
    /// Gets or sets the visual variant. Default styling uses the surface palette; <see cref="MenuItemVariant.Danger"/>
    /// recolours text and icon accent for delete-style actions.
    /// </summary>
    [Parameter]
    public MenuItemVariant Variant { get; set; } = MenuItemVariant.Default;

    /// <summary>
    /// The click is also blocked by the disabled attribute, but this guard stops a callback if the
    /// event still arrives.
    /// </summary>
    private async Task HandleClick()
    {
        if (Disabled) return;
        // Without a delegate the click does nothing, so an item may be rendered purely as a label.
        if (OnClick.HasDelegate)
            await OnClick.InvokeAsync();
    }

    /// <summary>
    /// Semantic visual variant for <see cref="MenuItem"/>.
    /// </summary>
    public enum MenuItemVariant
    {
        /// <summary>Standard neutral menu item.</summary>
        Default,

        /// <summary>Destructive action (e.g. delete). Recolours text/icon to the danger tokens.</summary>
        Danger,
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "button");
        __builder.AddAttribute(1, "type", "button");
        // The callback is bound to this component, so Blazor re-renders it after each click
        // finishes.
        __builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleClick));
        // A false value drops the disabled attribute entirely instead of writing disabled="false".
        __builder.AddAttribute(3, "disabled", Disabled);
        // The class string keeps its embedded line breaks; they act as whitespace between the
        // variant and the state classes.
        __builder.AddAttribute(4, "class", "w-full flex items-center gap-2 px-3 py-2 text-sm text-left transition-colors\r\n               " + (Variant == MenuItemVariant.Danger ? "text-danger hover:bg-danger-muted" : "text-text hover:bg-surface-sunken") + "\r\n               " + (Disabled ? "opacity-40 cursor-not-allowed" : "cursor-pointer"));
        // A null or empty IconName skips the icon, so label-only items sit flush with the button's
        // left padding.
        if (!string.IsNullOrEmpty(IconName))
        {
            __builder.OpenComponent<Icon>(5);
            __builder.AddComponentParameter(6, "Name", IconName);
            __builder.AddComponentParameter(7, "Size", 16);
            __builder.AddComponentParameter(8, "Class", "shrink-0");
            __builder.CloseComponent();
        }
        __builder.OpenElement(9, "span");
        __builder.AddContent(10, Label);
        __builder.CloseElement();
        __builder.CloseElement();
    }
}
