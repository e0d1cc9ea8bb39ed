/*
 * Renders a label wrapping a native checkbox and an optional text span, reflects Value into the
 * checked attribute and reports each change through ValueChanged.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telvonex.Axiom.Components.Forms;

/// <summary>A native checkbox with an optional label; two-way bound through Value/ValueChanged.</summary>
public class Checkbox : ComponentBase
{
    [Parameter] public bool Value { get; set; }
    [Parameter] public EventCallback<bool> ValueChanged { get; set; }
    [Parameter] public string? Label { get; set; }
    [Parameter] public bool Disabled { get; set; }
    [Parameter] public string? Class { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "label");
        // The caller's Class goes last in the class list; a null Class adds nothing.
        builder.AddAttribute(1, "class", "inline-flex items-center gap-2 text-sm text-text " + (Disabled ? "opacity-50 cursor-not-allowed " : "cursor-pointer ") + Class);
        builder.OpenElement(2, "input");
        builder.AddAttribute(3, "type", "checkbox");
        builder.AddAttribute(4, "class", "size-4 rounded border-border accent-accent");
        builder.AddAttribute(5, "checked", Value);
        builder.AddAttribute(6, "disabled", Disabled);
        builder.AddAttribute(7, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnChange));
        builder.CloseElement();
        // The span is left out for a null or empty label, so the label then holds only the box.
        if (!string.IsNullOrEmpty(Label))
        {
            builder.OpenElement(8, "span");
            builder.AddContent(9, Label);
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    private async Task OnChange(ChangeEventArgs e)
    {
        // The checkbox change event carries its checked state in e.Value, and a null value counts
        // as unchecked. Value is set here as well, so the box keeps its state until the parent
        // binds the new value back.
        Value = (bool)(e.Value ?? false);
        await ValueChanged.InvokeAsync(Value);
    }
}
