/*
 * Renders a shimmering placeholder block shaped as a line, circle or rectangle. SizeStyle supplies
 * per-shape sizes when Width or Height is unset, and ShapeClass adjusts the corner rounding.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telvonex.Axiom.Components.Primitives;

public class Skeleton : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "axiom-shimmer rounded-md " + ShapeClass + " " + Class);
        __builder.AddAttribute(2, "style", SizeStyle);
        __builder.CloseElement();
    }

    [Parameter]
    public SkeletonShape Shape { get; set; } = SkeletonShape.Line;

    [Parameter]
    public string? Width { get; set; }

    [Parameter]
    public string? Height { get; set; }

    [Parameter]
    public string? Class { get; set; }

    /// <summary>
    /// On Circle, the important-prefixed rounded-full outranks the base rounded-md. Line keeps
    /// rounded-md alone.
    /// </summary>
    private string ShapeClass => Shape switch
    {
        SkeletonShape.Circle => "!rounded-full",
        SkeletonShape.Rect   => "rounded-lg",
        _                    => "",
    };

    /// <summary>
    /// Defaults are 100% by 1rem for Line, a 2.5rem square for Circle and 100% by 5rem for Rect.
    /// Supplied Width and Height strings are inserted unchanged.
    /// </summary>
    private string SizeStyle =>
        $"width:{Width ?? (Shape == SkeletonShape.Circle ? "2.5rem" : "100%")};" +
        $"height:{Height ?? (Shape == SkeletonShape.Line ? "1rem" : Shape == SkeletonShape.Circle ? "2.5rem" : "5rem")};";

    public enum SkeletonShape { Line, Circle, Rect }
}
