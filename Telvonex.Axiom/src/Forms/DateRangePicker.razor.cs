/*
 * Renders a labelled date-range field made of a Dropdown, whose trigger button shows the current
 * range, and whose panel holds a range-mode Calendar with optional preset buttons. From and To are
 * two-way-bound parameters. Calendar picks, presets and the clear icon each assign the local
 * property first and then raise the matching Changed callback. The Dropdown instance is captured
 * by reference during render so that picking an end date or a preset can close the panel. Until
 * the first render that reference is null, which is why it is called with the null-conditional
 * operator.
 */
namespace Telvonex.Axiom.Components.Forms;

using Telvonex.Axiom.Components.Primitives;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

public class DateRangePicker : ComponentBase
{
    /// <summary>
    /// Each builder call has a fixed sequence number, including the calls inside the fragment
    /// lambdas, so Blazor's diffing can match elements across renders; a new element needs its own
    /// unused number rather than a renumbering of the existing ones.
    /// </summary>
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

        // dropdown
        __builder.OpenComponent<Dropdown>(5);
        __builder.AddComponentParameter(6, "Class", "block w-full");
        __builder.AddComponentParameter(7, "WidthClass", "w-auto");
        // Trigger and Content are RenderFragment lambdas, so they read From, To and the other
        // properties when the Dropdown renders them, not when this method runs.
        __builder.AddAttribute(8, "Trigger", (RenderFragment)((__builder2) => {
            // trigger button content
            __builder2.OpenElement(9, "button");
            __builder2.AddAttribute(10, "type", "button");
            // When Disabled is false, Blazor leaves the boolean disabled attribute out entirely
            // instead of writing disabled="false".
            __builder2.AddAttribute(11, "disabled", Disabled);
            __builder2.AddAttribute(12, "class", @"w-full h-10 rounded-md border border-border bg-surface-raised px-3 text-sm text-left
                           flex items-center gap-2
                           focus:outline-none focus:ring-2 focus:ring-ring focus:border-accent
                           disabled:opacity-50 disabled:cursor-not-allowed transition-colors");
            __builder2.OpenComponent<Icon>(13);
            __builder2.AddComponentParameter(14, "Name", "calendar");
            __builder2.AddComponentParameter(15, "Size", 16);
            __builder2.AddComponentParameter(16, "Class", "shrink-0 text-text-faint");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(17, @"
                ");
            __builder2.OpenElement(18, "span");
            // Dynamic attribute
            __builder2.AddAttribute(19, "class", (From.HasValue || To.HasValue ? "text-text" : "text-text-faint") + " flex-1 truncate");
            __builder2.AddContent(20, DisplayText);
            __builder2.CloseElement();

            // The clear icon uses the same either-end-set test as the text colour, so it appears
            // for half-filled ranges too.
            if (From.HasValue || To.HasValue)
            {
                // clear button
                __builder2.OpenElement(21, "span");
                __builder2.AddAttribute(22, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, ClearRange));
                // Stops the click from bubbling up to the enclosing trigger button.
                __builder2.AddEventStopPropagationAttribute(23, "onclick", true);
                __builder2.AddAttribute(24, "class", "text-text-faint hover:text-text transition-colors");
                __builder2.AddAttribute(25, "aria-label", "Clear");
                __builder2.OpenComponent<Icon>(26);
                __builder2.AddComponentParameter(27, "Name", "x");
                __builder2.AddComponentParameter(28, "Size", 14);
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }

            __builder2.CloseElement();
        }));
        __builder.AddAttribute(29, "Content", (RenderFragment)((__builder2) => {
            // content
            __builder2.OpenElement(30, "div");
            __builder2.AddAttribute(31, "class", "flex flex-col");

            __builder2.OpenComponent<Calendar>(32);
            __builder2.AddComponentParameter(33, "IsRange", true);
            // The calendar gets both ends and reports each one separately, through OnFromChanged
            // and OnToChanged.
            __builder2.AddComponentParameter(34, "RangeStart", From);
            __builder2.AddComponentParameter(35, "RangeStartChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<DateOnly?>(this, OnFromChanged));
            __builder2.AddComponentParameter(36, "RangeEnd", To);
            __builder2.AddComponentParameter(37, "RangeEndChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<DateOnly?>(this, OnToChanged));
            __builder2.AddComponentParameter(38, "Min", Min);
            __builder2.AddComponentParameter(39, "Max", Max);
            __builder2.CloseComponent();

            // presets
            if (ShowPresets)
            {
                __builder2.OpenElement(40, "div");
                __builder2.AddAttribute(41, "class", "border-t border-border-muted p-2 w-[17rem] grid grid-cols-3 gap-1");

                // Each button's lambda captures the days value of its own iteration, so every
                // preset applies its own range.
                foreach (var (label, days) in _presets)
                {
                    __builder2.OpenElement(42, "button");
                    __builder2.AddAttribute(43, "type", "button");
                    __builder2.AddAttribute(44, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => ApplyPreset(days)));
                    __builder2.AddAttribute(45, "class", "px-2 py-1.5 text-xs font-medium rounded-md text-text-muted hover:bg-border-muted hover:text-text transition-colors text-center truncate");
                    __builder2.AddContent(46, label);
                    __builder2.CloseElement();
                }

                __builder2.CloseElement();
            }

            __builder2.CloseElement();
        }));
        // The reference is filled in after the Dropdown renders, and is null before that.
        __builder.AddComponentReferenceCapture(47, (__value) => {
            _dropdown = (Dropdown)__value;
        });
        __builder.CloseComponent();

        // helper text
        if (!string.IsNullOrEmpty(HelperText))
        {
            __builder.OpenElement(48, "p");
            __builder.AddAttribute(49, "class", "mt-1 text-xs text-text-muted");
            __builder.AddContent(50, HelperText);
            __builder.CloseElement();
        }

        __builder.CloseElement();
    }

    [Parameter] public DateOnly? From { get; set; }

    [Parameter] public EventCallback<DateOnly?> FromChanged { get; set; }

    [Parameter] public DateOnly? To { get; set; }

    [Parameter] public EventCallback<DateOnly?> ToChanged { get; set; }

    [Parameter] public string? Label { get; set; }

    [Parameter] public string? HelperText { get; set; }

    [Parameter] public bool Disabled { get; set; }

    [Parameter] public DateOnly? Min { get; set; }

    [Parameter] public DateOnly? Max { get; set; }

    /// <summary>
    /// Passed to DateOnly.ToString, so month names follow the current culture.
    /// </summary>
    [Parameter] public string? Format { get; set; } = "MMM d, yyyy";

    [Parameter] public bool ShowPresets { get; set; } = true;

    [Parameter] public string? Class { get; set; }

    private Dropdown? _dropdown;

    /// <summary>
    /// With both ends set it shows "start — end". With one end set, the other is shown as "…", for
    /// example "Mar 1, 2024 — …" in the default format. With neither set it shows the prompt.
    /// </summary>
    private string DisplayText => (From, To) switch
    {
        (not null, not null) => $"{From.Value.ToString(Format)} — {To.Value.ToString(Format)}",
        (not null, null) => $"{From.Value.ToString(Format)} — …",
        (null, not null) => $"… — {To.Value.ToString(Format)}",
        _ => "Select date range…"
    };

    /// <summary>
    /// Days is how far ApplyPreset looks back from today; 0 and -1 are handled by their own
    /// branches as "today only" and "from January 1 of this year".
    /// </summary>
    private readonly (string Label, int Days)[] _presets =
    [
        ("Today", 0),
        ("7 days", 7),
        ("30 days", 30),
        ("90 days", 90),
        ("6 months", 180),
        ("Year", -1)
    ];

    /// <summary>
    /// This only stores and forwards the value, so the panel stays open for picking the end date.
    /// </summary>
    private async Task OnFromChanged(DateOnly? v)
    {
        From = v;
        await FromChanged.InvokeAsync(v);
    }

    /// <summary>
    /// The panel closes only when a non-null end arrives, so a null end leaves it open.
    /// </summary>
    private async Task OnToChanged(DateOnly? v)
    {
        To = v;
        await ToChanged.InvokeAsync(v);
        if (v.HasValue)
        {
            _dropdown?.Close();
        }
    }

    private async Task ApplyPreset(int days)
    {
        // Takes the local date of the machine running the component.
        var today = DateOnly.FromDateTime(DateTime.Today);

        DateOnly end;
        DateOnly start;

        if (days == -1) // Year
        {
            // Year runs from January 1 of the current year through today.
            start = new DateOnly(today.Year, 1, 1);
            end = today;
        }
        else if (days == 0) // Today
        {
            start = today;
            end = today;
        }
        else
        {
            // For example, days 7 on the 10th of a month gives start on the 3rd and end on the
            // 10th, eight calendar days counted inclusively.
            start = today.AddDays(-days);
            end = today;
        }

        // The local values are set before the callbacks, so the re-render that follows already
        // shows the new range.
        From = start;
        To = end;

        // From is raised and awaited before To, and the panel closes only after both have
        // completed.
        await FromChanged.InvokeAsync(start);
        await ToChanged.InvokeAsync(end);
        _dropdown?.Close();
    }

    /// <summary>
    /// Clearing resets both ends and notifies the parent with nulls, but it does not touch the
    /// dropdown's open state.
    /// </summary>
    private async Task ClearRange()
    {
        From = null;
        To = null;
        await FromChanged.InvokeAsync(null);
        await ToChanged.InvokeAsync(null);
    }
}
