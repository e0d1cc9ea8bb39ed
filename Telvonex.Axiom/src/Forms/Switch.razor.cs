using Microsoft.AspNetCore.Components;

namespace Telvonex.Axiom.Components.Forms;

/// <summary>
/// A checkbox-based toggle. Renders a native checkbox so it participates in forms
/// and is fully keyboard-accessible (Space toggles, screen readers announce "checkbox ... checked").
///
/// Two-way binding:
///     &lt;Switch @bind-Value="_enabled" Label="Send notifications" /&gt;
///
/// With a description below the label:
///     &lt;Switch @bind-Value="_enabled" Label="Notifications" Description="Email me about updates" /&gt;
/// </summary>
public partial class Switch : ComponentBase
{
    [Parameter]
    public bool Value { get; set; }

    [Parameter]
    public EventCallback<bool> ValueChanged { get; set; }

    [Parameter]
    public string? Label { get; set; }

    [Parameter]
    public string? Description { get; set; }

    [Parameter]
    public bool Disabled { get; set; }

    /// <summary>
    /// Md is used unless Sm is requested; any other value falls through to the Md classes.
    /// </summary>
    [Parameter]
    public SwitchSize Size { get; set; } = SwitchSize.Md;

    [Parameter]
    public string? Class { get; set; }

    public enum SwitchSize { Sm, Md }

    // Track wrapper around the peer-checkbox + its background span.
    //   h/w → total footprint of each size, kept in sync with the thumb math
    private string TrackWrapperClass => Size switch
    {
        SwitchSize.Sm => "h-5 w-9",
        _ => "h-6 w-11",
    };

    // Thumb: h/w (1rem/1.25rem) + peer-checked translate (1rem/1.25rem) create symmetric
    // padding from the opposite track edge when checked AND unchecked state.
    private string ThumbClass => Size switch
    {
        SwitchSize.Sm => "pointer-events-none absolute top-0.5 left-0.5 h-4 w-4 rounded-full bg-white shadow-sm transition-transform peer-checked:translate-x-4",
        _ => "pointer-events-none absolute top-0.5 left-0.5 h-5 w-5 rounded-full bg-white shadow-sm transition-transform peer-checked:translate-x-5",
    };

    private async Task OnChange(ChangeEventArgs e)
    {
        // The checkbox change event carries a boolean; a null value is read as unchecked.
        Value = (bool)(e.Value ?? false);
        // Local Value is set first so the checkbox renders the new state even when no parent binds
        // ValueChanged.
        await ValueChanged.InvokeAsync(Value);
    }
}
