/*
 * Wraps arbitrary child inputs with an optional label, helper text and a single validation
 * message. When an EditContext cascades in and ValidationFor names a field, OnParametersSet stores
 * the first validation message for that field. Rendering then shows that message in the danger
 * style, in place of the helper text.
 */
namespace Telvonex.Axiom.Components.Forms;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using System.Linq.Expressions;

public class FormGroup : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", Class);

        // label
        if (!string.IsNullOrEmpty(Label))
        {
            __builder.OpenElement(2, "label");
            __builder.AddAttribute(3, "class", "block text-sm font-medium text-text mb-1.5");
            __builder.AddContent(4, Label);
            __builder.CloseElement();
        }

        // inputs
        __builder.AddContent(5, ChildContent);

        // helper text
        if (!string.IsNullOrEmpty(HelperText) && string.IsNullOrEmpty(_validationMessage))
        {
            __builder.OpenElement(6, "p");
            __builder.AddAttribute(7, "class", "mt-1 text-xs text-text-muted");
            __builder.AddContent(8, HelperText);
            __builder.CloseElement();
        }

        // supports validation messages
        if (!string.IsNullOrEmpty(_validationMessage))
        {
            __builder.OpenElement(9, "p");
            __builder.AddAttribute(10, "class", "mt-1 text-xs text-danger");
            __builder.AddContent(11, _validationMessage);
            __builder.CloseElement();
        }

        __builder.CloseElement();
    }

    [Parameter]
    public string? Label { get; set; }

    [Parameter]
    public string? HelperText { get; set; }

    [Parameter]
    public RenderFragment? ChildContent { get; set; }

    [Parameter]
    public string? Class { get; set; }

    // support cascading edit context for validation messages
    [CascadingParameter]
    private EditContext? EditContext { get; set; }

    [Parameter]
    public Expression<Func<object?>>? ValidationFor { get; set; }

    private string? _validationMessage;

    /// <summary>
    /// The message is looked up only when parameters are set, and only when both EditContext and
    /// ValidationFor are present.
    /// </summary>
    protected override void OnParametersSet()
    {
        if (EditContext is not null && ValidationFor is not null)
        {
            var fieldIdentifier = FieldIdentifier.Create(ValidationFor);
            var messages = EditContext.GetValidationMessages(fieldIdentifier);
            // FirstOrDefault returns null when there are no messages, which hides the error
            // paragraph; extra messages are dropped.
            _validationMessage = messages.FirstOrDefault();
        }
    }
}
