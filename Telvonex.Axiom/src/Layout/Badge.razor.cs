/*
 * Renders a rounded pill span around ChildContent. Size and Variant are each mapped by a switch to
 * padding, text and colour classes, and Class is appended last.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telvonex.Axiom.Components.Layout;

public class Badge : ComponentBase
{
    [Parameter]
    public RenderFragment? ChildContent { get; set; }

    [Parameter]
    public BadgeVariant Variant { get; set; } = BadgeVariant.Neutral;

    [Parameter]
    public BadgeSize Size { get; set; } = BadgeSize.Md;

    [Parameter]
    public string? Class { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", $"inline-flex items-center font-medium rounded-full {SizeClass} {VariantClass} {Class}");
        builder.AddContent(2, ChildContent);
        builder.CloseElement();
    }

    /// <summary>
    /// Only Sm differs; Md and any other value get the same padding and text size.
    /// </summary>
    private string SizeClass => Size switch
    {
        BadgeSize.Sm => "px-2 py-0.5 text-xs",
        BadgeSize.Md => "px-2.5 py-0.5 text-sm",
        _ => "px-2.5 py-0.5 text-sm",
    };

    /// <summary>
    /// Neutral has no arm of its own and takes the default muted colours, as does any value outside
    /// the enum.
    /// </summary>
    private string VariantClass => Variant switch
    {
        BadgeVariant.Accent => "bg-accent-muted text-accent",
        BadgeVariant.Success => "bg-success-muted text-success",
        BadgeVariant.Warning => "bg-warning-muted text-warning",
        BadgeVariant.Danger => "bg-danger-muted text-danger",
        BadgeVariant.Info => "bg-info-muted text-info",
        _ => "bg-border-muted text-text-muted",
    };

    public enum BadgeVariant { Neutral, Accent, Success, Warning, Danger, Info }
    public enum BadgeSize { Sm, Md }
}
