/*
 * Renders a horizontal progress bar with an optional header row for a label and a rounded
 * percentage. Value is clamped to 0–100 and rounded in ClampedValue. That one value feeds the
 * percentage text, aria-valuenow and the bar width, so all three agree. When Indeterminate is set,
 * the fill is an animated bar with no fixed width and no value is reported. Size and Variant only
 * choose utility classes for the track height and the fill colour.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telvonex.Axiom.Components.Primitives;

public class Progress : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", Class);
        // The header row appears when there is a label or the value is requested. With ShowValue
        // alone, it holds just the percentage.
        if (!string.IsNullOrEmpty(Label) || ShowValue)
        {
            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", "flex items-center justify-between mb-1.5");
            if (!string.IsNullOrEmpty(Label))
            {
                __builder.OpenElement(4, "span");
                __builder.AddAttribute(5, "class", "text-sm font-medium text-text");
                __builder.AddContent(6, Label);
                __builder.CloseElement();
            }
            // No percentage is shown while indeterminate, since there is no meaningful value to
            // show.
            if (ShowValue && !Indeterminate)
            {
                __builder.OpenElement(7, "span");
                __builder.AddAttribute(8, "class", "text-xs text-text-muted tabular-nums");
                __builder.AddContent(9, ClampedValue);
                __builder.AddContent(10, "%");
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
        __builder.OpenElement(11, "div");
        __builder.AddAttribute(12, "class", "relative w-full overflow-hidden rounded-full bg-surface-sunken " + HeightClass);
        __builder.AddAttribute(13, "role", "progressbar");
        // Passing null while indeterminate leaves aria-valuenow out of the markup, because Blazor
        // omits attributes whose value is null.
        __builder.AddAttribute(14, "aria-valuenow", Indeterminate ? null : (object?)ClampedValue);
        __builder.AddAttribute(15, "aria-valuemin", "0");
        __builder.AddAttribute(16, "aria-valuemax", "100");
        if (Indeterminate)
        {
            __builder.OpenElement(17, "div");
            __builder.AddAttribute(18, "class", "absolute top-0 bottom-0 rounded-full " + BarColorClass);
            __builder.AddAttribute(19, "style", "animation: axiom-progress-indeterminate 1.4s ease-in-out infinite;");
            __builder.CloseElement();
        }
        else
        {
            __builder.OpenElement(20, "div");
            __builder.AddAttribute(21, "class", "h-full rounded-full transition-all duration-300 " + BarColorClass);
            // ClampedValue is already a whole number, so the style reads like "width: 43%;" with
            // no decimal part.
            __builder.AddAttribute(22, "style", "width: " + ClampedValue + "%;");
            __builder.CloseElement();
        }
        __builder.CloseElement();
        __builder.CloseElement();
    }

    [Parameter]
    public double Value { get; set; }

    [Parameter]
    public bool Indeterminate { get; set; }

    [Parameter]
    public ProgressVariant Variant { get; set; } = ProgressVariant.Accent;

    [Parameter]
    public ProgressSize Size { get; set; } = ProgressSize.Md;

    [Parameter]
    public string? Label { get; set; }

    [Parameter]
    public bool ShowValue { get; set; }

    [Parameter]
    public string? Class { get; set; }

    /// <summary>
    /// Clamps first, then rounds: 120 gives 100, -5 gives 0 and 42.6 gives 43. The default banker's
    /// rounding of Math.Round sends 42.5 to 42.
    /// </summary>
    private double ClampedValue => Math.Round(Math.Clamp(Value, 0, 100));

    private string HeightClass => Size switch
    {
        ProgressSize.Sm => "h-1",
        ProgressSize.Lg => "h-3",
        _               => "h-2",
    };

    private string BarColorClass => Variant switch
    {
        ProgressVariant.Success => "bg-success",
        ProgressVariant.Warning => "bg-warning",
        ProgressVariant.Danger  => "bg-danger",
        _                       => "bg-accent",
    };

    public enum ProgressVariant { Accent, Success, Warning, Danger }

    public enum ProgressSize { Sm, Md, Lg }
}
