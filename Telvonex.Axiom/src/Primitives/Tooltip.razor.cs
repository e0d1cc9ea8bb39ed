/*
 * Wraps content in a focusable span and shows a short text hint beside it on hover or keyboard
 * focus. The hint is always in the markup but transparent. It becomes visible through the
 * wrapper's group-hover and group-focus-within classes, so no C# state or events are involved.
 * Placement picks the positioning classes, with Top as the fallback.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telvonex.Axiom.Components.Primitives;

public class Tooltip : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "span");
        __builder.AddAttribute(1, "class", "relative inline-flex group " + Class);
        // tabindex 0 makes the wrapper reachable by keyboard, which is what lets
        // group-focus-within work for content that cannot take focus itself.
        __builder.AddAttribute(2, "tabindex", "0");
        __builder.AddContent(3, ChildContent);
        // An empty Text renders no hint element at all.
        if (!string.IsNullOrEmpty(Text))
        {
            __builder.OpenElement(4, "span");
            __builder.AddAttribute(5, "role", "tooltip");
            // pointer-events-none keeps the hint from catching the mouse, and whitespace-nowrap
            // keeps it on one line.
            __builder.AddAttribute(6, "class", "pointer-events-none absolute z-50 whitespace-nowrap rounded px-2 py-1 text-xs font-medium\r\n                     bg-gray-900 text-white shadow-md opacity-0 transition-opacity duration-150\r\n                     group-hover:opacity-100 group-focus-within:opacity-100\r\n                     " + PlacementClass);
            __builder.AddContent(7, Text);
            __builder.CloseElement();
        }
        __builder.CloseElement();
    }

    [Parameter]
    [EditorRequired]
    public RenderFragment ChildContent { get; set; } = default!;

    [Parameter]
    [EditorRequired]
    public string Text { get; set; } = "";

    [Parameter]
    public TooltipPlacement Placement { get; set; } = TooltipPlacement.Top;

    [Parameter]
    public string? Class { get; set; }

    /// <summary>
    /// Top is the fallback; each placement offsets the hint 1.5 units from the trigger and centres
    /// it on the other telvonex.
    /// </summary>
    private string PlacementClass => Placement switch
    {
        TooltipPlacement.Bottom => "top-full left-1/2 -translate-x-1/2 mt-1.5",
        TooltipPlacement.Left   => "right-full top-1/2 -translate-y-1/2 mr-1.5",
        TooltipPlacement.Right  => "left-full top-1/2 -translate-y-1/2 ml-1.5",
        _                       => "bottom-full left-1/2 -translate-x-1/2 mb-1.5",
    };

    public enum TooltipPlacement { Top, Bottom, Left, Right }
}
