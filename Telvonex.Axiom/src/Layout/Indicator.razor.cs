/*
 * Renders one span whose CSS classes and title text are recomputed on each render from the Status,
 * Size, Pulse and Class parameters, with no other state kept.
 */
namespace Telvonex.Axiom.Components.Layout;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

/// <summary>
/// Small status indicator dot with color and optional pulse animation.
/// </summary>
public class Indicator : ComponentBase
{
    [Parameter] public IndicatorStatus Status { get; set; } = IndicatorStatus.Offline;
    [Parameter] public IndicatorSize Size { get; set; } = IndicatorSize.Md;
    [Parameter] public bool Pulse { get; set; }
    [Parameter] public string? Class { get; set; }

    private string SizeClass => Size == IndicatorSize.Sm ? "w-2 h-2" : "w-2.5 h-2.5";

    /// <summary>
    /// Offline, and any value without its own arm, falls to the default "bg-text-faint" colour.
    /// </summary>
    private string StatusClass => Status switch
    {
        IndicatorStatus.Online => "bg-success",
        IndicatorStatus.Busy => "bg-danger",
        IndicatorStatus.Away => "bg-warning",
        _ => "bg-text-faint"
    };

    /// <summary>
    /// Falls back to "Offline" the same way StatusClass does.
    /// </summary>
    private string StatusLabel => Status switch
    {
        IndicatorStatus.Online => "Online",
        IndicatorStatus.Busy => "Busy",
        IndicatorStatus.Away => "Away",
        _ => "Offline"
    };

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "span");
        // A false Pulse or null Class leaves an empty segment, so the class string may hold extra
        // spaces.
        __builder.AddAttribute(1, "class", $"inline-block rounded-full {SizeClass} {StatusClass} {(Pulse ? "animate-pulse" : "")} {Class}");
        // The title attribute gives the status a readable label.
        __builder.AddAttribute(2, "title", StatusLabel);
        __builder.CloseElement();
    }

    public enum IndicatorStatus
    {
        Online,
        Offline,
        Busy,
        Away
    }

    public enum IndicatorSize
    {
        Sm,
        Md
    }
}
