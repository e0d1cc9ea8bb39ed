/*
 * Renders an inline tag with an optional leading icon and an optional remove button. The tag's
 * click handler is always attached, but HandleClick raises OnClick only when a delegate is bound.
 * The same check adds the hover and pointer classes through Clickable. The remove button stops
 * click propagation, so removing a tag does not also raise the tag's OnClick. Size picks padding,
 * text size and icon size, and Variant picks colours with Neutral as the fallback.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telvonex.Axiom.Components.Primitives;

public class Tag : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "span");
        // The trailing part is empty when no OnClick is bound, leaving only the size, variant and
        // caller classes.
        __builder.AddAttribute(1, "class", "inline-flex items-center gap-1 rounded-md font-medium border " + SizeClass + " " + VariantClass + " " + Class + " " + (Clickable ? "cursor-pointer hover:bg-border-muted transition-colors" : ""));
        __builder.AddAttribute<MouseEventArgs>(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleClick));
        if (!string.IsNullOrEmpty(LeadingIcon))
        {
            __builder.OpenComponent<Icon>(3);
            __builder.AddComponentParameter(4, "Name", LeadingIcon);
            __builder.AddComponentParameter(5, "Size", IconSize);
            __builder.CloseComponent();
        }
        __builder.AddContent(6, ChildContent);
        if (Removable)
        {
            __builder.OpenElement(7, "button");
            __builder.AddAttribute(8, "type", "button");
            __builder.AddAttribute(9, "class", "ml-0.5 -mr-0.5 rounded-full opacity-60 hover:opacity-100 transition-opacity");
            __builder.AddAttribute<MouseEventArgs>(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleRemove));
            // Without this, the click would bubble up to the outer span and also fire HandleClick.
            __builder.AddEventStopPropagationAttribute(11, "onclick", true);
            __builder.AddAttribute(12, "aria-label", "Remove");
            __builder.OpenComponent<Icon>(13);
            __builder.AddComponentParameter(14, "Name", "x");
            __builder.AddComponentParameter(15, "Size", IconSize);
            __builder.CloseComponent();
            __builder.CloseElement();
        }
        __builder.CloseElement();
    }

    [Parameter]
    public RenderFragment? ChildContent { get; set; }

    [Parameter]
    public TagVariant Variant { get; set; } = TagVariant.Neutral;

    [Parameter]
    public TagSize Size { get; set; } = TagSize.Md;

    [Parameter]
    public string? LeadingIcon { get; set; }

    [Parameter]
    public bool Removable { get; set; }

    [Parameter]
    public EventCallback OnRemove { get; set; }

    [Parameter]
    public EventCallback OnClick { get; set; }

    [Parameter]
    public string? Class { get; set; }

    /// <summary>
    /// True only when the parent bound OnClick. It drives both the styling and whether clicks are
    /// forwarded.
    /// </summary>
    private bool Clickable => OnClick.HasDelegate;

    /// <summary>
    /// Small tags use 12-pixel icons and every other size uses 14, for both the leading icon and
    /// the remove cross.
    /// </summary>
    private int IconSize => Size == TagSize.Sm ? 12 : 14;

    private string SizeClass => Size switch
    {
        TagSize.Sm => "px-2 py-0.5 text-xs",
        _          => "px-2.5 py-1 text-sm",
    };

    private string VariantClass => Variant switch
    {
        TagVariant.Accent  => "bg-accent-muted text-accent border-accent/20",
        TagVariant.Success => "bg-success-muted text-success border-success/20",
        TagVariant.Warning => "bg-warning-muted text-warning border-warning/20",
        TagVariant.Danger  => "bg-danger-muted text-danger border-danger/20",
        TagVariant.Info    => "bg-info-muted text-info border-info/20",
        _                  => "bg-surface-sunken text-text-muted border-border",
    };

    private Task HandleClick() => Clickable ? OnClick.InvokeAsync() : Task.CompletedTask;

    /// <summary>
    /// Raised on each click of the remove button. The tag keeps no removed state, so it stays
    /// rendered until the parent stops rendering it.
    /// </summary>
    private Task HandleRemove() => OnRemove.InvokeAsync();

    public enum TagVariant { Neutral, Accent, Success, Warning, Danger, Info }

    public enum TagSize { Sm, Md }
}
