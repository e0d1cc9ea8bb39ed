/*
 * Renders a spinning ring as a single span. The ring is a two-pixel border in the current text
 * colour with a transparent top edge, turned by the axiom-spin animation. Size picks the box
 * dimensions, and the span is a status whose accessible name is AriaLabel.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telvonex.Axiom.Components.Primitives;

public class Spinner : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "span");
        __builder.AddAttribute(1, "class", "inline-block rounded-full border-2 border-current border-t-transparent " + SizeClass + " " + Class);
        __builder.AddAttribute(2, "style", "animation: axiom-spin 0.6s linear infinite;");
        __builder.AddAttribute(3, "role", "status");
        __builder.AddAttribute(4, "aria-label", AriaLabel);
        __builder.CloseElement();
    }

    [Parameter]
    public string? Class { get; set; }

    /// <summary>
    /// Lg also thickens the border to 3px. Any value other than Xs, Sm or Lg gets the Md box.
    /// </summary>
    private string SizeClass => Size switch
    {
        SpinnerSize.Xs => "h-3 w-3",
        SpinnerSize.Sm => "h-4 w-4",
        SpinnerSize.Lg => "h-8 w-8 border-[3px]",
        _              => "h-5 w-5",
    };

    [Parameter]
    public SpinnerSize Size { get; set; } = SpinnerSize.Md;

    [Parameter]
    public string AriaLabel { get; set; } = "Loading";

    public enum SpinnerSize { Xs, Sm, Md, Lg }
}
