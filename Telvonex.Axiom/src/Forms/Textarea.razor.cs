/*
 * Binds a multi-line text value to its parent, pushing each input event's text through
 * ValueChanged. On every parameter pass it resets and recomputes the form field name and the first
 * validation message for ValidationFor from the cascaded EditContext. Unlike TextInput there is no
 * Error parameter to override that message.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using System.Linq.Expressions;

namespace Telvonex.Axiom.Components.Forms;

/// <summary>
///     Multi-line text input with character count, label, helper text, and error display.
///     Visual language matches TextInput (matching border, focus ring, sizing).
/// </summary>
public partial class Textarea : ComponentBase
{
    [Parameter]
    public string? Value { get; set; }

    [Parameter]
    public EventCallback<string?> ValueChanged { get; set; }

    [Parameter]
    public string? Label { get; set; }

    [Parameter]
    public string? Placeholder { get; set; }

    [Parameter]
    public string? HelperText { get; set; }

    [Parameter]
    public int Rows { get; set; } = 4;

    [Parameter]
    public int? MaxLength { get; set; }

    [Parameter]
    public bool Disabled { get; set; }

    [Parameter]
    public string? Class { get; set; }

    [Parameter]
    public string? Name { get; set; }

    [CascadingParameter] private EditContext? EditContext { get; set; }
    [Parameter] public Expression<Func<string?>>? ValidationFor { get; set; }

    /// <summary>
    /// Cleared at the start of every parameter pass, so a message does not linger once the
    /// EditContext no longer reports it.
    /// </summary>
    private string? _validationMessage;
    private string? _name;

    private bool HasError => !string.IsNullOrEmpty(_validationMessage);

    protected override void OnParametersSet()
    {
        _validationMessage = null;
        // An explicit Name takes precedence; an empty string counts as unset and falls back to the
        // name derived from ValidationFor.
        _name = !string.IsNullOrEmpty(Name) ? Name : FormNameDeriver.From(ValidationFor);

        // Both the form context and the field expression are needed; without either, HasError
        // stays false.
        if (EditContext is not null && ValidationFor is not null)
        {
            var field = FieldIdentifier.Create(ValidationFor);
            _validationMessage = EditContext.GetValidationMessages(field).FirstOrDefault();
        }
    }

    private async Task OnInput(ChangeEventArgs e)
    {
        // A null event value becomes a null Value rather than an empty string.
        Value = e.Value?.ToString();
        await ValueChanged.InvokeAsync(Value);
    }
}
