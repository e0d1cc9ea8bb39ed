/*
 * Slider bound two-way to a decimal Value, with an optional label row that can also show the
 * current value. Value, Min, Max and Step are written to the range input with the invariant
 * culture. On every input event OnInput parses the browser's value and raises ValueChanged, and
 * text that doesn't parse is ignored, so Value stays as it was.
 */
namespace Telvonex.Axiom.Components.Forms;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Globalization;

public class RangeInput : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", Class);

        // label
        if (!string.IsNullOrEmpty(Label))
        {
            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", "flex items-center justify-between mb-1.5");

            __builder.OpenElement(4, "label");
            __builder.AddAttribute(5, "class", "text-sm font-medium text-text");
            __builder.AddContent(6, Label);
            __builder.CloseElement();

            // The value readout sits inside the label row, so ShowValue has no visible effect
            // without a Label.
            if (ShowValue)
            {
                __builder.OpenElement(7, "span");
                __builder.AddAttribute(8, "class", "text-sm text-text-muted");
                // AddContent turns the decimal into text with its default ToString, so this
                // readout may follow the current culture, unlike the invariant attribute values
                // below.
                __builder.AddContent(9, Value);
                __builder.CloseElement();
            }

            __builder.CloseElement();
        }

        // input
        __builder.OpenElement(10, "input");
        __builder.AddAttribute(11, "type", "range");
        // Invariant formatting gives the point-separated number the browser's range input reads.
        __builder.AddAttribute(12, "value", Value.ToString(CultureInfo.InvariantCulture));
        // oninput fires repeatedly while dragging, so ValueChanged is raised on each step, not
        // only on release.
        __builder.AddAttribute(13, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, OnInput));
        __builder.AddAttribute(14, "min", Min.ToString(CultureInfo.InvariantCulture));
        __builder.AddAttribute(15, "max", Max.ToString(CultureInfo.InvariantCulture));
        __builder.AddAttribute(16, "step", Step.ToString(CultureInfo.InvariantCulture));
        __builder.AddAttribute(17, "disabled", Disabled);

        // classes
        __builder.AddAttribute(18, "class", "w-full h-2 rounded-full appearance-none cursor-pointer bg-border disabled:opacity-50 disabled:cursor-not-allowed");
        __builder.CloseElement();

        __builder.CloseElement();
    }

    [Parameter]
    public decimal Value { get; set; }

    [Parameter]
    public EventCallback<decimal> ValueChanged { get; set; }

    /// <summary>
    /// Min and Max are not checked against each other or against Value here.
    /// </summary>
    [Parameter]
    public decimal Min { get; set; } = 0;

    [Parameter]
    public decimal Max { get; set; } = 100;

    [Parameter]
    public decimal Step { get; set; } = 1;

    [Parameter]
    public string? Label { get; set; }

    [Parameter]
    public bool ShowValue { get; set; }

    [Parameter]
    public bool Disabled { get; set; }

    [Parameter]
    public string? Class { get; set; }

    private async Task OnInput(ChangeEventArgs e)
    {
        // If parsing fails, nothing is assigned and no callback is raised, so the previous Value
        // stays.
        if (decimal.TryParse(e.Value?.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out var parsed))
        {
            Value = parsed;
            await ValueChanged.InvokeAsync(Value);
        }
    }
}
