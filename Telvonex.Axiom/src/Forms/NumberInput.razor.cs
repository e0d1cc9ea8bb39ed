/*
 * Numeric field with optional minus and plus buttons, two-way bound as a nullable decimal through
 * Value and ValueChanged. Typed text is parsed with the invariant culture on every input event.
 * The buttons add or subtract Step, clamp the result to Min and Max, and are disabled through
 * CanDecrement and CanIncrement. OnParametersSet rebuilds the form name and the first validation
 * message from the cascading EditContext. HasError then swaps the helper text for that message and
 * switches the input to danger colours.
 */
namespace Telvonex.Axiom.Components.Forms;

using Telvonex.Axiom.Components.Primitives;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using System.Globalization;
using System.Linq.Expressions;

public class NumberInput : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", Class);

        // label
        if (!string.IsNullOrEmpty(Label))
        {
            __builder.OpenElement(2, "label");
            // The label's for attribute matches the input id, so clicking the label focuses the
            // input.
            __builder.AddAttribute(3, "for", _id);
            __builder.AddAttribute(4, "class", "block text-sm font-medium text-text mb-1.5");
            __builder.AddContent(5, Label);
            __builder.CloseElement();
        }

        // input group
        __builder.OpenElement(6, "div");
        __builder.AddAttribute(7, "class", "relative flex items-stretch");

        // decrement button
        if (ShowSteppers)
        {
            __builder.OpenElement(8, "button");
            __builder.AddAttribute(9, "type", "button");
            __builder.AddAttribute(10, "class", "flex items-center justify-center w-10 h-10 border border-border bg-surface-sunken rounded-l-md hover:bg-surface-raised transition-colors disabled:opacity-50");
            __builder.AddAttribute(11, "disabled", Disabled || !CanDecrement);
            __builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, Decrement));
            __builder.AddAttribute(13, "aria-label", "Decrement");
            __builder.OpenComponent<Icon>(14);
            __builder.AddComponentParameter(15, "Name", "minus");
            __builder.AddComponentParameter(16, "Size", 14);
            __builder.CloseComponent();
            __builder.CloseElement();
        }

        // input
        __builder.OpenElement(17, "input");
        __builder.AddAttribute(18, "id", _id);
        __builder.AddAttribute(19, "name", _name);
        __builder.AddAttribute(20, "type", "number");
        // Uses the invariant culture so the number reaches the browser with a point separator; a
        // null Value, Min or Max leaves its attribute out.
        __builder.AddAttribute(21, "value", Value?.ToString(CultureInfo.InvariantCulture));
        // oninput fires on every keystroke, so ValueChanged is raised while typing, not only on
        // blur.
        __builder.AddAttribute(22, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, OnInput));
        __builder.AddAttribute(23, "min", Min?.ToString(CultureInfo.InvariantCulture));
        __builder.AddAttribute(24, "max", Max?.ToString(CultureInfo.InvariantCulture));
        __builder.AddAttribute(25, "step", Step.ToString(CultureInfo.InvariantCulture));
        __builder.AddAttribute(26, "placeholder", Placeholder);
        __builder.AddAttribute(27, "disabled", Disabled);
        // Dynamic class
        __builder.AddAttribute(28, "class", @"w-full h-10 border border-border bg-surface-raised px-3 text-sm text-text text-center
                      placeholder:text-text-faint
                      focus:outline-none focus:ring-2 focus:ring-ring focus:border-accent
                      focus:relative focus:z-10
                      disabled:opacity-50 disabled:cursor-not-allowed
                      transition-colors
                      [-moz-appearance:textfield]
                      [&::-webkit-inner-spin-button]:appearance-none
                      [&::-webkit-outer-spin-button]:appearance-none
                      [&::-webkit-inner-spin-button]:m-0
                      [&::-webkit-outer-spin-button]:m-0
                      " + (ShowSteppers ? "" : "rounded-md") + @"
                      " + (ShowSteppers ? "border-l-0 border-r-0" : "") + @"
                      " + (HasError ? "border-danger focus:ring-danger/40 focus:border-danger" : ""));
        __builder.CloseElement();

        // increment button
        if (ShowSteppers)
        {
            __builder.OpenElement(29, "button");
            __builder.AddAttribute(30, "type", "button");
            __builder.AddAttribute(31, "class", "flex items-center justify-center w-10 h-10 border border-border bg-surface-sunken rounded-r-md hover:bg-surface-raised transition-colors disabled:opacity-50");
            __builder.AddAttribute(32, "disabled", Disabled || !CanIncrement);
            __builder.AddAttribute(33, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, Increment));
            __builder.AddAttribute(34, "aria-label", "Increment");
            __builder.OpenComponent<Icon>(35);
            __builder.AddComponentParameter(36, "Name", "plus");
            __builder.AddComponentParameter(37, "Size", 14);
            __builder.CloseComponent();
            __builder.CloseElement();
        }

        __builder.CloseElement(); // end input group

        // helper text
        if (!string.IsNullOrEmpty(HelperText) && !HasError)
        {
            __builder.OpenElement(38, "p");
            __builder.AddAttribute(39, "class", "mt-1 text-xs text-text-muted");
            __builder.AddContent(40, HelperText);
            __builder.CloseElement();
        }

        // validation message
        if (HasError)
        {
            __builder.OpenElement(41, "p");
            __builder.AddAttribute(42, "class", "mt-1 text-xs text-danger");
            __builder.AddContent(43, _validationMessage);
            __builder.CloseElement();
        }

        __builder.CloseElement();
    }

    [Parameter]
    public decimal? Value { get; set; }

    [Parameter]
    public EventCallback<decimal?> ValueChanged { get; set; }

    [Parameter]
    public string? Label { get; set; }

    [Parameter]
    public string? Placeholder { get; set; }

    [Parameter]
    public string? HelperText { get; set; }

    [Parameter]
    public decimal? Min { get; set; }

    [Parameter]
    public decimal? Max { get; set; }

    [Parameter]
    public decimal Step { get; set; } = 1;

    [Parameter]
    public bool ShowSteppers { get; set; } = true;

    [Parameter]
    public bool Disabled { get; set; }

    [Parameter]
    public string? Class { get; set; }

    [Parameter]
    public string? Name { get; set; }

    [CascadingParameter]
    private EditContext? EditContext { get; set; }

    [Parameter]
    public Expression<Func<decimal?>>? ValidationFor { get; set; }

    /// <summary>
    /// Guid format "N" gives 32 hex digits without hyphens, which makes an id unique to each
    /// instance.
    /// </summary>
    private readonly string _id = $"axiom-number-{Guid.NewGuid():N}";
    private string? _name;
    private string? _validationMessage;
    private bool HasError => !string.IsNullOrEmpty(_validationMessage);

    /// <summary>
    /// An empty value counts as 0. For example, Value null, Step 1 and Max 0 give 1 &gt; 0, so
    /// increment is disabled.
    /// </summary>
    private bool CanIncrement => Max is null || (Value ?? 0) + Step <= Max;
    /// <summary>
    /// This checks the unclamped result. For example, Value 5, Step 2 and Min 4 give 3 &lt; 4, so
    /// the button is disabled even though Decrement would clamp to 4.
    /// </summary>
    private bool CanDecrement => Min is null || (Value ?? 0) - Step >= Min;

    protected override void OnParametersSet()
    {
        // The message is cleared on every parameter pass, so an old message does not linger once
        // EditContext or ValidationFor goes away.
        _validationMessage = null;
        // An explicit Name wins; otherwise the name comes from FormNameDeriver.From applied to the
        // ValidationFor expression, which may be null.
        _name = !string.IsNullOrEmpty(Name) ? Name : FormNameDeriver.From(ValidationFor);
        if (EditContext is not null && ValidationFor is not null)
        {
            var fieldIdentifier = FieldIdentifier.Create(ValidationFor);
            var messages = EditContext.GetValidationMessages(fieldIdentifier);
            _validationMessage = messages.FirstOrDefault();
        }
    }

    private async Task OnInput(ChangeEventArgs e)
    {
        // Parsing uses the invariant culture, matching the point-separated value the browser
        // sends.
        if (decimal.TryParse(e.Value?.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out var parsed))
        {
            Value = parsed;
            await ValueChanged.InvokeAsync(parsed);
        }
        else
        {
            Value = null;
            await ValueChanged.InvokeAsync(null);
        }
    }

    private async Task Increment()
    {
        // Clamps only at Max. For example, Value 9.5, Step 1 and Max 10 give 10.5, which becomes
        // 10.
        var newValue = (Value ?? 0) + Step;
        if (Max is not null && newValue > Max)
        {
            newValue = Max.Value;
        }
        Value = newValue;
        await ValueChanged.InvokeAsync(newValue);
    }

    private async Task Decrement()
    {
        // A null value starts from 0, so with Step 1 and no Min the first click gives -1.
        var newValue = (Value ?? 0) - Step;
        if (Min is not null && newValue < Min)
        {
            newValue = Min.Value;
        }
        Value = newValue;
        await ValueChanged.InvokeAsync(newValue);
    }
}
