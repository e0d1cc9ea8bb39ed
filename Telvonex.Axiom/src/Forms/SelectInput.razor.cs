/*
 * Drives a single-select dropdown bound to a TValue. Keys move a highlight through the options
 * that match the search text, and choosing one writes Value and raises ValueChanged. Options are
 * matched to Value with the default equality comparer, both for the shown label and for the
 * starting highlight. On each parameter pass the field name and the first validation message are
 * derived again from the cascaded EditContext.
 */
using Telvonex.Axiom.Components.Primitives;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using System.Linq.Expressions;

namespace Telvonex.Axiom.Components.Forms;

/// <summary>
/// Single-select dropdown. Thin wrapper over <see cref="Dropdown"/> — supplies the
/// trigger button and option list, plus form-binding/validation plumbing.
///
///     &lt;SelectInput @bind-Value="_priority" Label="Priority" Options="_priorityOptions" /&gt;
/// </summary>
public partial class SelectInput<TValue> : ComponentBase
{
    [Parameter]
    public List<SelectOption<TValue>> Options { get; set; } = new();

    [Parameter]
    public TValue Value { get; set; } = default!;

    [Parameter]
    public EventCallback<TValue> ValueChanged { get; set; }

    [Parameter]
    public string? Label { get; set; }

    [Parameter]
    public string? Placeholder { get; set; }

    [Parameter]
    public bool Disabled { get; set; }

    [Parameter]
    public bool Searchable { get; set; }

    [Parameter]
    public string? PlaceholderOptionLabel { get; set; }

    [Parameter]
    public string? Class { get; set; }

    [CascadingParameter] private EditContext? EditContext { get; set; }
    [Parameter] public Expression<Func<TValue>>? ValidationFor { get; set; }

    [Parameter] public string? Name { get; set; }

    // Dropdown reference, used for programmatic open/close.
    private Dropdown? _dropdown;

    /// <summary>
    /// Recomputed from scratch in OnParametersSet, so a message removed from the EditContext
    /// disappears on the next parameter pass.
    /// </summary>
    private string? _validationMessage;
    private string? _name;
    private string _searchText = "";

    // Keyboard highlight, tracked across the filtered options.
    private int _highlightedIndex = -1;

    private bool HasError => !string.IsNullOrEmpty(_validationMessage);

    // ── Keyboard navigation ──
    private async Task OnKeyDown(KeyboardEventArgs e)
    {
        if (Disabled) return;

        // Materialised once so the index arithmetic and the bounds check below all see the same
        // filtered list.
        var opts = FilteredOptions.ToList();
        bool open = _dropdown?.IsOpen == true;

        switch (e.Key)
        {
            case "ArrowDown":
                if (!open) { OpenAndHighlight(opts); break; }
                // Clamped to the last option, so holding ArrowDown stays there; with an empty list
                // the result is -1, meaning nothing is highlighted.
                _highlightedIndex = Math.Min(_highlightedIndex + 1, opts.Count - 1);
                break;

            case "ArrowUp":
                if (!open) { OpenAndHighlight(opts); break; }
                // Clamped at the first option; Enter still checks bounds, since this gives 0 even
                // when the filtered list is empty.
                _highlightedIndex = Math.Max(_highlightedIndex - 1, 0);
                break;

            case "Home":
                if (open) _highlightedIndex = 0;
                break;

            case "End":
                if (open) _highlightedIndex = opts.Count - 1;
                break;

            case "Enter":
            case " ":
                // When the list is closed, Enter or Space only opens it; a second press selects
                // the highlighted option.
                if (!open) { OpenAndHighlight(opts); break; }
                if (_highlightedIndex >= 0 && _highlightedIndex < opts.Count)
                    await SelectOption(opts[_highlightedIndex]);
                break;

            case "Escape":
                _dropdown?.Close();
                break;
        }
    }

    private void OpenAndHighlight(List<SelectOption<TValue>> opts)
    {
        _dropdown?.Open();
        // Starts the highlight on the current selection, e.g. a Value matching the third option
        // gives index 2; with no match it falls back to the first option.
        int current = opts.FindIndex(o => EqualityComparer<TValue>.Default.Equals(o.Value, Value));
        _highlightedIndex = current >= 0 ? current : 0;
    }

    /// <summary>
    /// Null when Value matches no option, e.g. after ClearSelection with a reference-type TValue.
    /// </summary>
    private string? SelectedLabel =>
        Options.FirstOrDefault(o => EqualityComparer<TValue>.Default.Equals(o.Value, Value))?.Label;

    /// <summary>
    /// A blank or whitespace-only search shows every option; otherwise a case-insensitive substring
    /// match on Label, so "hi" keeps "High" and "Highest".
    /// </summary>
    private IEnumerable<SelectOption<TValue>> FilteredOptions =>
        string.IsNullOrWhiteSpace(_searchText)
        ? Options
        : Options.Where(o => o.Label.Contains(_searchText, StringComparison.OrdinalIgnoreCase));

    protected override void OnParametersSet()
    {
        _validationMessage = null;
        // An explicit Name wins; otherwise the name is derived from the ValidationFor expression.
        _name = !string.IsNullOrEmpty(Name) ? Name : FormNameDeriver.From(ValidationFor);

        // Errors are read only when a form context cascades in and a field expression is given;
        // only the first message is kept.
        if (EditContext is not null && ValidationFor is not null)
        {
            var field = FieldIdentifier.Create(ValidationFor);
            _validationMessage = EditContext.GetValidationMessages(field).FirstOrDefault();
        }
    }

    private async Task SelectOption(SelectOption<TValue> option)
    {
        // Value is set locally before notifying the parent, so the new selection shows even when
        // the parent does not bind back.
        Value = option.Value;
        await ValueChanged.InvokeAsync(Value);
        // Clearing the search means the next opening lists every option again.
        _searchText = "";
        _dropdown?.Close();
    }

    private void OnSearch(ChangeEventArgs e) =>
        _searchText = e.Value?.ToString() ?? "";

    private async Task ClearSelection()
    {
        // default(TValue) is null for reference types and 0 for int, so SelectedLabel then shows
        // whichever option carries that value, if any.
        Value = default!;
        await ValueChanged.InvokeAsync(Value);
        _searchText = "";
        _dropdown?.Close();
    }
}
