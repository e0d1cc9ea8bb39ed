using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telvonex.Axiom.Components.Primitives;

/// <summary>
/// A component that renders a Phosphor icon as an icon-font glyph.
/// </summary>
public class Icon : ComponentBase
{
    public enum IconWeight
    {
        Regular,
        Fill
    }

    /// <summary>
    /// The snake-case name of the icon to render (e.g. "trash-simple", "pencil-simple", "plus").
    /// </summary>
    [Parameter, EditorRequired]
    public string Name { get; set; } = "";

    /// <summary>Icon font weight.</summary>
    [Parameter]
    public IconWeight Weight { get; set; } = IconWeight.Regular;

    /// <summary>Sets the font-size in pixels. Defaults to 20.</summary>
    [Parameter]
    public int Size { get; set; } = 20;

    /// <summary>Extra CSS classes to apply.</summary>
    [Parameter]
    public string? Class { get; set; }

    private string WeightClass => Weight switch
    {
        IconWeight.Fill => "ph-fill",
        _ => "ph"
    };

    /// <summary>
    /// Renders an &lt;i&gt; element whose classes select the Phosphor glyph. With Name "plus" and
    /// the default weight, the class becomes "ph ph-plus". An empty Name yields "ph-" and no glyph.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "i");
        builder.AddAttribute(1, "class", $"{WeightClass} ph-{Name} {Class}");
        // line-height 1 keeps the box exactly Size pixels tall, so a 20px icon occupies 20px
        // vertically.
        builder.AddAttribute(2, "style", $"font-size:{Size}px;line-height:1;");
        // Hidden from assistive tech. Any accessible name must come from the surrounding control.
        builder.AddAttribute(3, "aria-hidden", "true");
        builder.CloseElement();
    }
}
