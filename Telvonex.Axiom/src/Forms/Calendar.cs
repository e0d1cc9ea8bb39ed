/*
 * Renders a month grid of day buttons and keeps a single-day or start/end selection in its bound
 * parameters. OnInitialized picks the first shown month once. BuildRenderTree then draws a header
 * with two NavButton regions, the weekday row, blank cells to align the first day, and one button
 * per day. A click on a day goes to Pick, which updates RangeStart or RangeEnd and raises the
 * matching Changed callbacks. The nav buttons only move the private _month, the state that the
 * header and the grid share.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telvonex.Axiom.Components.Forms;

/// <summary>
/// Month grid for picking a day or, with IsRange, a start and end day: a click sets the start, the
/// next click on or after it sets the end, a click before it starts again. Days outside Min/Max are disabled.
/// </summary>
public class Calendar : ComponentBase
{
    [Parameter] public bool IsRange { get; set; }
    [Parameter] public DateOnly? RangeStart { get; set; }
    [Parameter] public EventCallback<DateOnly?> RangeStartChanged { get; set; }
    [Parameter] public DateOnly? RangeEnd { get; set; }
    [Parameter] public EventCallback<DateOnly?> RangeEndChanged { get; set; }
    [Parameter] public DateOnly? Min { get; set; }
    [Parameter] public DateOnly? Max { get; set; }

    /// <summary>
    /// Always the first day of the shown month; the lead-cell count and the day loop both rely on
    /// that.
    /// </summary>
    private DateOnly _month;

    /// <summary>
    /// Runs once, so a RangeStart the parent sets later does not move the shown month.
    /// </summary>
    protected override void OnInitialized()
    {
        var shown = RangeStart ?? DateOnly.FromDateTime(DateTime.Today);
        _month = new DateOnly(shown.Year, shown.Month, 1);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "p-3 w-[17rem] text-sm");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "flex items-center justify-between mb-2");
        // Sequence numbers 30 and 40 open separate regions, so each button's inner numbers 0 to 4
        // do not clash with the numbers used in this method.
        NavButton(builder, 30, "‹", -1);
        builder.OpenElement(8, "span");
        builder.AddAttribute(9, "class", "font-medium text-text");
        builder.AddContent(10, _month.ToString("MMMM yyyy", CultureInfo.CurrentCulture));
        builder.CloseElement();
        NavButton(builder, 40, "›", 1);
        builder.CloseElement();

        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "grid grid-cols-7 gap-1 text-center");
        foreach (var name in new[] { "Mo", "Tu", "We", "Th", "Fr", "Sa", "Su" })
        {
            builder.OpenElement(17, "span");
            builder.AddAttribute(18, "class", "text-xs text-text-muted");
            builder.AddContent(19, name);
            builder.CloseElement();
        }
        // Turns DayOfWeek (Sunday = 0) into a Monday-first column: a month starting on Wednesday
        // (3) gives (3 + 6) % 7 = 2 empty cells, and one starting on Sunday gives 6.
        var lead = ((int)_month.DayOfWeek + 6) % 7;
        for (var i = 0; i < lead; i++)
        {
            builder.OpenElement(20, "span");
            builder.CloseElement();
        }
        // Stops at the first day of the next month, so the number of buttons follows the month's
        // length.
        for (var day = _month; day.Month == _month.Month; day = day.AddDays(1))
        {
            // A per-iteration copy, so each click lambda captures its own day rather than the
            // shared loop variable.
            var d = day;
            var disabled = (Min.HasValue && d < Min.Value) || (Max.HasValue && d > Max.Value);
            // Comparisons with a null bound are false, so nothing is marked until a bound is set;
            // inRange excludes both ends, which carry the selected style instead.
            var selected = d == RangeStart || d == RangeEnd;
            var inRange = RangeStart.HasValue && RangeEnd.HasValue && d > RangeStart.Value && d < RangeEnd.Value;
            builder.OpenElement(21, "button");
            builder.AddAttribute(22, "type", "button");
            builder.AddAttribute(23, "disabled", disabled);
            builder.AddAttribute(24, "class", "h-8 rounded-md " + (selected ? "bg-accent text-accent-contrast" : inRange ? "bg-accent-muted text-text" : "text-text hover:bg-surface-sunken") + (disabled ? " opacity-40 cursor-not-allowed" : ""));
            builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Pick(d)));
            builder.AddContent(26, d.Day);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
    }

    private void NavButton(RenderTreeBuilder builder, int seq, string text, int months)
    {
        builder.OpenRegion(seq);
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", "px-2 rounded-md text-text-muted hover:bg-surface-sunken");
        // Only moves _month and leaves the selection untouched; the re-render that follows the
        // callback redraws the grid for the new month.
        builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _month = _month.AddMonths(months)));
        builder.AddContent(4, text);
        builder.CloseElement();
        builder.CloseRegion();
    }

    private async Task Pick(DateOnly day)
    {
        // Sets the end only in range mode, while a start exists and no end yet, and only when the
        // day is not before the start; picking the start day again gives a one-day range.
        if (IsRange && RangeStart.HasValue && !RangeEnd.HasValue && day >= RangeStart.Value)
        {
            RangeEnd = day;
            await RangeEndChanged.InvokeAsync(day);
            return;
        }

        // Every other click begins a new selection. With the start on the 5th and no end, clicking
        // the 3rd makes the 3rd the start; with an end already set, any click sets a new start and
        // clears the end. The properties are assigned here so the grid shows the choice before the
        // parent passes values back.
        RangeStart = day;
        await RangeStartChanged.InvokeAsync(day);
        if (RangeEnd.HasValue)
        {
            RangeEnd = null;
            await RangeEndChanged.InvokeAsync(null);
        }
    }
}
