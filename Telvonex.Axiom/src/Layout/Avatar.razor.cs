/*
 * Renders a round avatar inside a relative inline wrapper. It shows an image when Src is
 * non-empty; otherwise it shows a tinted circle with initials taken from Name. When Status is set,
 * it adds a status dot pinned to the bottom-right corner. Size drives three switch properties that
 * give matching box, text and dot classes, each falling back to the medium values for an unlisted
 * size. Class is appended to the wrapper only.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telvonex.Axiom.Components.Layout;

public class Avatar : ComponentBase
{
    [Parameter]
    public string? Src { get; set; }

    [Parameter]
    public string? Name { get; set; }

    [Parameter]
    public AvatarSize Size { get; set; } = AvatarSize.Md;

    [Parameter]
    public Indicator.IndicatorStatus? Status { get; set; }

    [Parameter]
    public string? Class { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "relative inline-flex shrink-0 " + Class);
        // The image and initials branches use distinct sequence numbers, so the renderer's diff
        // treats them as different elements when Src changes.
        if (!string.IsNullOrEmpty(Src))
        {
            builder.OpenElement(2, "img");
            builder.AddAttribute(3, "src", Src);
            builder.AddAttribute(4, "alt", Name);
            builder.AddAttribute(5, "class", "rounded-full object-cover " + SizeClass);
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", $"rounded-full bg-accent-muted text-accent flex items-center justify-center font-medium {SizeClass} {TextSizeClass}");
            builder.AddContent(8, Initials);
            builder.CloseElement();
        }
        if (Status.HasValue)
        {
            builder.OpenElement(9, "span");
            builder.AddAttribute(10, "class", $"absolute bottom-0 right-0 block rounded-full ring-2 ring-surface-raised {IndicatorSizeClass} {IndicatorStatusClass}");
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>
    /// Takes the first letter of the first two space-separated words and upper-cases it. For
    /// example, "ada  lovelace king" splits into three parts once empty entries are dropped, giving
    /// "AL", while "cher" gives "C". Null or whitespace gives "?", which also guarantees parts is
    /// non-empty below.
    /// </summary>
    private string Initials
    {
        get
        {
            if (string.IsNullOrWhiteSpace(Name)) return "?";
            var parts = Name.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length >= 2)
                return $"{parts[0][0]}{parts[1][0]}".ToUpperInvariant();
            return $"{parts[0][0]}".ToUpperInvariant();
        }
    }

    private string SizeClass => Size switch
    {
        AvatarSize.Sm => "w-8 h-8",
        AvatarSize.Md => "w-10 h-10",
        AvatarSize.Lg => "w-12 h-12",
        AvatarSize.Xl => "w-16 h-16",
        _ => "w-10 h-10",
    };

    private string TextSizeClass => Size switch
    {
        AvatarSize.Sm => "text-xs",
        AvatarSize.Md => "text-sm",
        AvatarSize.Lg => "text-base",
        AvatarSize.Xl => "text-lg",
        _ => "text-sm",
    };

    private string IndicatorSizeClass => Size switch
    {
        AvatarSize.Sm => "w-2 h-2",
        AvatarSize.Md => "w-2.5 h-2.5",
        AvatarSize.Lg => "w-2.5 h-2.5",
        AvatarSize.Xl => "w-3.5 h-3.5",
        _ => "w-2.5 h-2.5",
    };

    /// <summary>
    /// Only reached when Status has a value; any status other than the three listed gets the faint
    /// colour.
    /// </summary>
    private string IndicatorStatusClass => Status switch
    {
        Indicator.IndicatorStatus.Online => "bg-success",
        Indicator.IndicatorStatus.Busy => "bg-danger",
        Indicator.IndicatorStatus.Away => "bg-warning",
        _ => "bg-text-faint",
    };

    public enum AvatarSize { Sm, Md, Lg, Xl }
}
