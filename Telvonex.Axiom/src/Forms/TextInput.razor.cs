using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using System.Linq.Expressions;

namespace Telvonex.Axiom.Components.Forms;

/// <summary>
///     Single-line text input with label, optional helper text, and error display.
///     Validation-aware: outside an EditForm, errors are displayed as-is from the Error param.
///     Inside an EditForm, errors are pulled from the cascading EditContext via ValidationFor.
/// </summary>
public partial class TextInput : ComponentBase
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
    public bool Disabled { get; set; }

    [Parameter]
    public int? MaxLength { get; set; }

    [Parameter]
    public string? LeadingIcon { get; set; }

    [Parameter]
    public string? TrailingIcon { get; set; }

    [Parameter]
    public string Type { get; set; } = "text";

    [Parameter]
    public string? Class { get; set; }

    [Parameter]
    public string? Name { get; set; }

    /// <summary>
    ///     When this is set (not null or empty), it overrides all EditContext-based mechanisms.
    /// </summary>
    [Parameter]
    public string? Error { get; set; }

    [CascadingParameter] private EditContext? EditContext { get; set; }
    [Parameter] public Expression<Func<string?>>? ValidationFor { get; set; }

    /// <summary>
    /// A fresh id per instance ties the label's "for" to this input even when several inputs share
    /// a page.
    /// </summary>
    private readonly string _id = $"axiom-input-{Guid.NewGuid():N}";
    private string? _validationMessage;
    private string? _name;

    private bool HasError => !string.IsNullOrEmpty(_validationMessage);

    protected override void OnParametersSet()
    {
        // Reset first so a message from an earlier render does not stick once neither source
        // reports one.
        _validationMessage = null;
        _name = !string.IsNullOrEmpty(Name) ? Name : FormNameDeriver.From(ValidationFor);

        // A non-empty Error overrides EditContext messages and skips the lookup entirely.
        if (!string.IsNullOrEmpty(Error))
        {
            _validationMessage = Error;
            return;
        }

        if (EditContext is not null && ValidationFor is not null)
        {
            var field = FieldIdentifier.Create(ValidationFor);
            _validationMessage = EditContext.GetValidationMessages(field).FirstOrDefault();
        }
    }

    /// <summary>
    /// Updates on every keystroke so the bound value and validation stay current while typing.
    /// </summary>
    private async Task OnInput(ChangeEventArgs e)
    {
        Value = e.Value?.ToString();
        await ValueChanged.InvokeAsync(Value);
    }
}
