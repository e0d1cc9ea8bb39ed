/*
 * Turns a cron string into tab-and-field controls and back. OnParametersSetAsync parses an
 * incoming Value into a ScheduleSpec record, and each control handler swaps in a modified copy of
 * that record through Update or SelectTab. Recompute then derives the error, the cron and the
 * preview list from the record, reaching it through EmitAsync before the next render. EmitAsync
 * reports the cron to the parent only while it is valid and differs from the last one seen, and
 * reports validity only when it flips. _lastValue is shared by both directions, so a cron the
 * editor emitted and the parent echoes back is recognised and does not re-parse the controls.
 */
using System.Collections;
using System.Globalization;
using Telvonex.Axiom.Scheduling;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telvonex.Axiom.Components.Forms;

/// <summary>
/// Editor for a recurring schedule — a cron expression behind plain controls:
/// <i>Every…</i>, <i>Daily</i>, <i>Weekly</i>, <i>Monthly</i>, <i>Manual only</i> or a raw
/// <i>Custom</i> cron.
/// </summary>
/// <remarks>
/// <para>
/// The bindable value is the cron string itself. The controls are derived from it only when a
/// different cron comes in; from then on every edit re-renders the cron from the controls.
/// </para>
/// <para>
/// The preview names the timezone and lists the next runs — <see cref="Now"/> and
/// <see cref="TimeZone"/> are parameters so the preview can be reproduced.
/// </para>
/// </remarks>
public class ScheduleEditor : ComponentBase
{
    /// <summary>
    /// Upcoming run instants shown under the sentence; empty until Recompute finds a valid cron,
    /// and emptied again whenever the spec becomes invalid.
    /// </summary>
    private IReadOnlyList<DateTimeOffset> _preview = Array.Empty<DateTimeOffset>();
    /// <summary>
    /// Monday-first order for the day buttons, since the DayOfWeek enum itself starts at Sunday;
    /// this order only affects display, not the order of the spec's Days.
    /// </summary>
    private static readonly DayOfWeek[] WeekOrder =
    [
        DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday,
        DayOfWeek.Friday, DayOfWeek.Saturday, DayOfWeek.Sunday
    ];

    /// <summary>
    /// The option values must match the "hours" comparison in SetUnit; any other value falls back
    /// to minutes.
    /// </summary>
    private static readonly List<SelectOption<string>> UnitOptions =
    [
        new("minutes", "minutes"),
        new("hours", "hours")
    ];

    /// <summary>
    /// Options 1 to 31 plus "L"; SetDayOfMonth turns "L" into a null DayOfMonth and RenderCalendar
    /// turns a null back into "L", so the select round-trips.
    /// </summary>
    private static readonly List<SelectOption<string>> DayOfMonthOptions =
        Enumerable.Range(1, 31).Select(d => (SelectOption<string>)new(d.ToString(), $"Day {d}"))
            .Append(new("L", "Last day of the month"))
            .ToList();

    /// <summary>
    /// The current schedule as an immutable record; handlers never mutate it, they replace it with
    /// a copy made by a with-expression.
    /// </summary>
    private ScheduleSpec _spec = ScheduleSpec.Manual();
    /// <summary>
    /// Raw text of the Custom field, kept apart from the spec so an invalid expression stays
    /// visible while the user types.
    /// </summary>
    private string? _customText;
    /// <summary>
    /// Cron derived from _spec, or null while Validate reports an error.
    /// </summary>
    private string? _cron;
    private string? _error;
    /// <summary>
    /// Last cron exchanged with the parent in either direction: set when a new Value is parsed and
    /// when EmitAsync raises ValueChanged.
    /// </summary>
    private string? _lastValue;
    /// <summary>
    /// Forces the first OnParametersSetAsync to parse; there a null Value would otherwise equal the
    /// null _lastValue and skip parsing.
    /// </summary>
    private bool _initialized;
    /// <summary>
    /// Null until the first report, so IsValidChanged fires once on the first parameter set
    /// whatever the validity.
    /// </summary>
    private bool? _lastValid;

    /// <summary>The cron expression; <c>null</c> or blank for manual only.</summary>
    [Parameter] public string? Value { get; set; }

    /// <summary>Notified with the cron when it changes.</summary>
    [Parameter] public EventCallback<string?> ValueChanged { get; set; }

    /// <summary>Notified whenever validity changes.</summary>
    [Parameter] public EventCallback<bool> IsValidChanged { get; set; }

    /// <summary>
    /// The timezone the preview is calculated in; the local timezone when not set.
    /// </summary>
    [Parameter] public TimeZoneInfo? TimeZone { get; set; }

    /// <summary>
    /// The instant the preview counts from; the current time when not set.
    /// </summary>
    [Parameter] public DateTimeOffset? Now { get; set; }

    /// <summary>How many upcoming runs to list under the sentence. Defaults to 5.</summary>
    [Parameter] public int PreviewCount { get; set; } = 5;

    /// <summary>
    /// Shows the <i>Manual only</i> tab.
    /// </summary>
    [Parameter] public bool AllowManual { get; set; } = true;

    /// <summary>Disables every control, for a read-only task.</summary>
    [Parameter] public bool Disabled { get; set; }

    /// <summary>Extra CSS classes for the root element.</summary>
    [Parameter] public string? Class { get; set; }

    /// <summary>
    /// Read on each access, so a new TimeZone parameter takes effect at the next Recompute and
    /// render.
    /// </summary>
    private TimeZoneInfo Zone => TimeZone ?? TimeZoneInfo.Local;

    /// <summary>
    /// When Now is not set this reads the clock on every access, so Recompute and the relative
    /// labels in RenderPreview may use slightly different instants.
    /// </summary>
    private DateTimeOffset NowValue => Now ?? DateTimeOffset.Now;

    /// <summary>
    /// Only EveryHours counts as hours; EveryMinutes and every other kind count as minutes for the
    /// unit select and the interval maximum.
    /// </summary>
    private bool IsHours => _spec.Kind == ScheduleKind.EveryHours;

    private string ZoneLabel => $"{Zone.Id} · server time";

    /// <summary>
    /// While the Custom tab holds an invalid expression, a fixed label replaces Describe, so no
    /// wording is produced for a spec that failed validation.
    /// </summary>
    private string Sentence =>
        _error != null && CurrentTab == Tab.Custom ? "Custom schedule" : ScheduleCron.Describe(_spec);

    /// <summary>
    /// Tabs in button order; the Manual only tab is left out when AllowManual is false.
    /// </summary>
    private IEnumerable<(Tab Tab, string Label)> Tabs
    {
        get
        {
            yield return (Tab.Every, "Every…");
            yield return (Tab.Daily, "Daily");
            yield return (Tab.Weekly, "Weekly");
            yield return (Tab.Monthly, "Monthly");
            if (AllowManual)
                yield return (Tab.Manual, "Manual only");
            yield return (Tab.Custom, "Custom");
        }
    }

    /// <summary>
    /// Maps the spec kind to the tab to highlight and render; both interval kinds share the Every
    /// tab, and any kind not listed falls to Custom.
    /// </summary>
    private Tab CurrentTab => _spec.Kind switch
    {
        ScheduleKind.EveryMinutes or ScheduleKind.EveryHours => Tab.Every,
        ScheduleKind.Daily => Tab.Daily,
        ScheduleKind.Weekly => Tab.Weekly,
        ScheduleKind.Monthly => Tab.Monthly,
        ScheduleKind.Manual => Tab.Manual,
        _ => Tab.Custom
    };

    /// <summary>
    /// Tabs first, then the controls for the current tab, then the preview; the Manual tab has no
    /// case here, so only the preview follows its tabs.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are literal and grouped by method (0s, 100s, 200s and so on) so the
        // diff can match frames between renders; loops repeat the same numbers for each item.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "flex flex-col gap-5 " + Class);

        RenderTabs(builder);

        switch (CurrentTab)
        {
            case Tab.Every:
                RenderEvery(builder);
                break;
            case Tab.Daily:
            case Tab.Weekly:
            case Tab.Monthly:
                RenderCalendar(builder);
                break;
            case Tab.Custom:
                RenderCustom(builder);
                break;
        }

        RenderPreview(builder);

        builder.CloseElement();
    }

    /// <summary>
    /// Each button's pressed state comes from CurrentTab, so it follows the spec rather than a
    /// separately stored tab.
    /// </summary>
    private void RenderTabs(RenderTreeBuilder builder)
    {
        builder.OpenElement(100, "div");
        builder.AddAttribute(101, "class", "flex flex-col gap-2");
        builder.AddMarkupContent(102, "<span class=\"text-sm font-medium text-text\">Runs</span>");

        builder.OpenElement(103, "div");
        builder.AddAttribute(104, "class", "inline-flex flex-wrap self-start rounded-md border border-border overflow-hidden");
        builder.AddAttribute(105, "role", "group");
        builder.AddAttribute(106, "aria-label", "Frequency");

        foreach (var (tab, label) in Tabs)
        {
            var pressed = CurrentTab == tab;
            var look = pressed ? "bg-accent text-accent-contrast" : "bg-surface-raised text-text hover:bg-surface-sunken";

            builder.OpenElement(107, "button");
            builder.AddAttribute(108, "type", "button");
            builder.AddAttribute(109, "aria-pressed", pressed ? "true" : "false");
            builder.AddAttribute(110, "disabled", Disabled);
            // The foreach variable is captured per iteration, so each button's lambda selects its
            // own tab.
            builder.AddAttribute(111, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectTab(tab)));
            builder.AddAttribute(112, "class",
                "px-3.5 h-9 text-sm font-medium transition-colors border-r border-border last:border-r-0 " + look);
            builder.AddContent(113, label);
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Controls for the interval kinds: interval and unit, an optional hour window, and a
    /// weekdays-only box.
    /// </summary>
    private void RenderEvery(RenderTreeBuilder builder)
    {
        builder.OpenElement(200, "div");
        builder.AddAttribute(201, "class", "flex flex-col gap-4");

        builder.OpenElement(202, "div");
        builder.AddAttribute(203, "class", "flex flex-wrap items-end gap-3");

        builder.OpenComponent<NumberInput>(204);
        builder.AddComponentParameter(205, "Label", "Every");
        builder.AddComponentParameter(206, "Value", (decimal?)_spec.Interval);
        builder.AddComponentParameter(207, "ValueChanged", EventCallback.Factory.Create<decimal?>(this, SetInterval));
        builder.AddComponentParameter(208, "Min", (decimal?)1);
        // The upper bound follows the unit, 23 for hours and 59 for minutes; the lower bound is 1
        // for both.
        builder.AddComponentParameter(209, "Max", (decimal?)(IsHours ? 23 : 59));
        builder.AddComponentParameter(210, "Class", "w-40");
        builder.AddComponentParameter(211, "Disabled", Disabled);
        builder.CloseComponent();

        builder.OpenComponent<SelectInput<string>>(212);
        // The unit select reflects the spec kind; choosing a unit goes through SetUnit, which also
        // resets the interval.
        builder.AddComponentParameter(213, "Value", IsHours ? "hours" : "minutes");
        builder.AddComponentParameter(214, "ValueChanged", EventCallback.Factory.Create<string>(this, SetUnit));
        builder.AddComponentParameter(215, "Options", UnitOptions);
        builder.AddComponentParameter(216, "Class", "w-36");
        builder.AddComponentParameter(217, "Disabled", Disabled);
        builder.CloseComponent();

        builder.CloseElement();

        builder.OpenElement(218, "div");
        builder.AddAttribute(219, "class", "flex flex-wrap items-end gap-3");

        builder.OpenComponent<Checkbox>(220);
        builder.AddComponentParameter(221, "Label", "Only between");
        builder.AddComponentParameter(222, "Value", _spec.HasWindow);
        builder.AddComponentParameter(223, "ValueChanged", EventCallback.Factory.Create<bool>(this, ToggleWindow));
        builder.AddComponentParameter(224, "Disabled", Disabled);
        builder.AddComponentParameter(225, "Class", "pb-2.5");
        builder.CloseComponent();

        // The hour fields appear only while the spec reports a window; From accepts 0 to 23 and
        // Until 1 to 24.
        if (_spec.HasWindow)
        {
            builder.OpenComponent<NumberInput>(226);
            builder.AddComponentParameter(227, "Label", "From hour");
            builder.AddComponentParameter(228, "Value", (decimal?)_spec.WindowStartHour);
            builder.AddComponentParameter(229, "ValueChanged", EventCallback.Factory.Create<decimal?>(this, SetWindowStart));
            builder.AddComponentParameter(230, "Min", (decimal?)0);
            builder.AddComponentParameter(231, "Max", (decimal?)23);
            builder.AddComponentParameter(232, "Class", "w-36");
            builder.AddComponentParameter(233, "Disabled", Disabled);
            builder.CloseComponent();

            builder.OpenComponent<NumberInput>(234);
            builder.AddComponentParameter(235, "Label", "Until hour");
            builder.AddComponentParameter(236, "Value", (decimal?)_spec.WindowEndHour);
            builder.AddComponentParameter(237, "ValueChanged", EventCallback.Factory.Create<decimal?>(this, SetWindowEnd));
            builder.AddComponentParameter(238, "Min", (decimal?)1);
            builder.AddComponentParameter(239, "Max", (decimal?)24);
            builder.AddComponentParameter(240, "Class", "w-36");
            builder.AddComponentParameter(241, "Disabled", Disabled);
            builder.CloseComponent();
        }

        builder.CloseElement();

        builder.OpenComponent<Checkbox>(242);
        builder.AddComponentParameter(243, "Label", "Weekdays only (Mon–Fri)");
        builder.AddComponentParameter(244, "Value", _spec.WeekdaysOnly);
        builder.AddComponentParameter(245, "ValueChanged", EventCallback.Factory.Create<bool>(this, ToggleWeekdays));
        builder.AddComponentParameter(246, "Disabled", Disabled);
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>
    /// Shared by Daily, Weekly and Monthly: day buttons only for Weekly, the day-of-month select
    /// only for Monthly, and the time picker for all three.
    /// </summary>
    private void RenderCalendar(RenderTreeBuilder builder)
    {
        builder.OpenElement(300, "div");
        builder.AddAttribute(301, "class", "flex flex-col gap-4");

        if (CurrentTab == Tab.Weekly)
        {
            builder.OpenElement(302, "div");
            builder.AddAttribute(303, "class", "flex flex-col gap-2");
            builder.AddMarkupContent(304, "<span class=\"text-sm font-medium text-text\">On</span>");

            builder.OpenElement(305, "div");
            builder.AddAttribute(306, "class", "flex flex-wrap gap-1.5");
            builder.AddAttribute(307, "role", "group");
            builder.AddAttribute(308, "aria-label", "Days");

            foreach (var day in WeekOrder)
            {
                // Selection is read from the spec's Days on each render, so ToggleDay only has to
                // swap in a new list.
                var selected = _spec.Days.Contains(day);
                var look = selected
                    ? "bg-accent text-accent-contrast border-accent"
                    : "bg-surface-raised text-text border-border hover:bg-surface-sunken";

                builder.OpenElement(309, "button");
                builder.AddAttribute(310, "type", "button");
                builder.AddAttribute(311, "aria-pressed", selected ? "true" : "false");
                builder.AddAttribute(312, "disabled", Disabled);
                builder.AddAttribute(313, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ToggleDay(day)));
                builder.AddAttribute(314, "class", "w-14 h-10 rounded-md text-sm font-medium border transition-colors " + look);
                // Button labels are the first three letters of the enum name, e.g. Monday gives
                // Mon.
                builder.AddContent(315, day.ToString().Substring(0, 3));
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
        }

        if (CurrentTab == Tab.Monthly)
        {
            builder.OpenComponent<SelectInput<string>>(316);
            builder.AddComponentParameter(317, "Label", "On day");
            // A null DayOfMonth is shown as the last-day option.
            builder.AddComponentParameter(318, "Value", _spec.DayOfMonth?.ToString() ?? "L");
            builder.AddComponentParameter(319, "ValueChanged", EventCallback.Factory.Create<string>(this, SetDayOfMonth));
            builder.AddComponentParameter(320, "Options", DayOfMonthOptions);
            builder.AddComponentParameter(321, "Class", "w-56");
            builder.AddComponentParameter(322, "Disabled", Disabled);
            builder.CloseComponent();
        }

        // The picker steps minutes by 5 in 24-hour form; SetAt keeps the previous time when it
        // reports null.
        builder.OpenComponent<TimePicker>(323);
        builder.AddComponentParameter(324, "Label", "At");
        builder.AddComponentParameter(325, "Value", (TimeOnly?)_spec.At);
        builder.AddComponentParameter(326, "ValueChanged", EventCallback.Factory.Create<TimeOnly?>(this, SetAt));
        builder.AddComponentParameter(327, "Use24Hour", true);
        builder.AddComponentParameter(328, "MinuteStep", 5);
        builder.AddComponentParameter(329, "Class", "w-40");
        builder.AddComponentParameter(330, "Disabled", Disabled);
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>
    /// The text field binds to _customText rather than the spec and shows _error inline;
    /// RenderPreview skips the error on this tab so it is not shown twice.
    /// </summary>
    private void RenderCustom(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TextInput>(400);
        builder.AddComponentParameter(401, "Label", "Cron expression");
        builder.AddComponentParameter(402, "Value", _customText);
        builder.AddComponentParameter(403, "ValueChanged", EventCallback.Factory.Create<string>(this, SetCustom));
        builder.AddComponentParameter(404, "HelperText",
            "5 fields: minute hour day-of-month month day-of-week. Checked the way Hangfire reads it.");
        builder.AddComponentParameter(405, "Error", _error);
        builder.AddComponentParameter(406, "Class", "font-mono");
        builder.AddComponentParameter(407, "Disabled", Disabled);
        builder.CloseComponent();
    }

    /// <summary>
    /// Preview box: the sentence and timezone label, any error outside the Custom tab, the next
    /// runs or the manual notice, and the cron itself when one is valid.
    /// </summary>
    private void RenderPreview(RenderTreeBuilder builder)
    {
        builder.OpenElement(500, "div");
        builder.AddAttribute(501, "class", "rounded-lg border border-border-muted bg-surface-sunken p-4 flex flex-col gap-3");
        builder.AddAttribute(502, "aria-live", "polite");

        builder.OpenElement(503, "div");
        builder.AddAttribute(504, "class", "flex flex-wrap items-baseline justify-between gap-2");

        builder.OpenElement(505, "span");
        builder.AddAttribute(506, "class", "text-base font-semibold text-text");
        builder.AddContent(507, Sentence);
        builder.CloseElement();

        builder.OpenElement(508, "span");
        builder.AddAttribute(509, "class", "text-xs text-text-muted");
        builder.AddContent(510, ZoneLabel);
        builder.CloseElement();

        builder.CloseElement();

        if (_error != null && CurrentTab != Tab.Custom)
        {
            builder.OpenElement(511, "p");
            builder.AddAttribute(512, "class", "text-sm text-danger");
            builder.AddContent(513, _error);
            builder.CloseElement();
        }

        // Runs are listed only when Recompute produced a cron; when the list is empty and the kind
        // is Manual, a notice says nothing runs automatically.
        if (_preview.Count > 0)
        {
            builder.OpenElement(514, "div");
            builder.AddAttribute(515, "class", "flex flex-col gap-1");
            builder.AddMarkupContent(516,
                "<span class=\"text-xs font-semibold uppercase tracking-wide text-text-muted\">Next runs</span>");

            foreach (var run in _preview)
            {
                builder.OpenElement(517, "div");
                builder.AddAttribute(518, "class", "flex gap-3 text-sm");

                builder.OpenElement(519, "span");
                builder.AddAttribute(520, "class", "min-w-44 tabular-nums text-text");
                // Both columns are relative to NowValue; the clock column is also formatted in
                // Zone, the same zone Recompute used to find the runs.
                builder.AddContent(521, RunTimeText.Clock(run, NowValue, Zone));
                builder.CloseElement();

                builder.OpenElement(522, "span");
                builder.AddAttribute(523, "class", "text-xs text-text-muted self-center");
                builder.AddContent(524, RunTimeText.Relative(run, NowValue));
                builder.CloseElement();

                builder.CloseElement();
            }

            builder.CloseElement();
        }
        else if (_spec.Kind == ScheduleKind.Manual)
        {
            builder.AddMarkupContent(525,
                "<p class=\"text-sm text-text-muted\">No automatic runs. Run now and one-off runs still work.</p>");
        }

        // Shown only for a valid schedule, because Recompute clears _cron whenever validation
        // fails.
        if (_cron != null)
        {
            builder.OpenElement(526, "div");
            builder.AddAttribute(527, "class", "flex flex-wrap items-center gap-2 border-t border-border-muted pt-3");
            builder.AddMarkupContent(528,
                "<span class=\"text-xs font-semibold uppercase tracking-wide text-text-muted\">Cron</span>");

            builder.OpenElement(529, "code");
            builder.AddAttribute(530, "class",
                "font-mono text-xs bg-surface-raised border border-border-muted rounded px-2 py-1 text-text");
            builder.AddContent(531, _cron);
            builder.CloseElement();

            builder.CloseElement();
        }

        builder.CloseElement();
    }

    /// <summary>
    /// Runs on every parameter set, including the one after the parent handles ValueChanged; a
    /// blank or whitespace Value is normalised to null first, so blank and null count as the same
    /// value.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        // Only a different cron resets the controls, so a ValueChanged round trip is not
        // mistaken for the parent swapping the schedule out from under the editor.
        var incoming = string.IsNullOrWhiteSpace(Value) ? null : Value!.Trim();
        // Same cron: keep the controls but still Recompute, so a new Now, TimeZone or PreviewCount
        // refreshes the preview. Example: the user picks Daily, EmitAsync stores the new cron in
        // _lastValue, the parent binds it back, and this branch keeps the user's tab and fields.
        // Validity is not re-reported on this path.
        if (_initialized && incoming == _lastValue)
        {
            Recompute();
            return;
        }

        _initialized = true;
        _lastValue = incoming;
        // A different cron rebuilds the spec from scratch; the trimmed text also seeds the Custom
        // field so switching to Custom shows it.
        _spec = ScheduleCron.Parse(incoming);
        _customText = incoming;
        Recompute();

        // Only validity is reported here; ValueChanged is not raised for a value that came from
        // the parent.
        var valid = _error == null;
        if (_lastValid != valid)
        {
            _lastValid = valid;
            await IsValidChanged.InvokeAsync(valid);
        }
    }

    private Task SelectTab(Tab tab)
    {
        // Clicking the already-active tab does nothing, so its fields are not reset to the tab
        // defaults below.
        if (tab == CurrentTab)
            return Task.CompletedTask;

        // Each tab opens on a usable schedule, carrying over what still applies.
        _spec = tab switch
        {
            Tab.Every => _spec with { Kind = ScheduleKind.EveryMinutes, Interval = 30 },
            Tab.Daily => _spec with { Kind = ScheduleKind.Daily },
            Tab.Weekly => _spec with
            {
                Kind = ScheduleKind.Weekly,
                Days = _spec.Days.Count > 0 ? _spec.Days : new[] { DayOfWeek.Monday }
            },
            Tab.Monthly => _spec with { Kind = ScheduleKind.Monthly, DayOfMonth = _spec.DayOfMonth ?? 1 },
            Tab.Manual => _spec with { Kind = ScheduleKind.Manual },
            _ => ScheduleSpec.Custom(_cron ?? _customText ?? "0 2 * * *")
        };

        // _customText follows the seeded expression so the Custom field does not show stale text
        // from an earlier edit.
        if (tab == Tab.Custom)
            _customText = _spec.CustomCron;

        return EmitAsync();
    }

    /// <summary>
    /// A cleared field becomes 1, and the cast truncates toward zero, e.g. 2.7 becomes 2.
    /// </summary>
    private Task SetInterval(decimal? value) => Update(_spec with { Interval = (int)(value ?? 1) });

    /// <summary>
    /// Switching unit also resets the interval, to 1 for hours and 30 for minutes, so a value such
    /// as 45 minutes never carries over past the hour maximum of 23.
    /// </summary>
    private Task SetUnit(string? unit) => Update(_spec with
    {
        Kind = unit == "hours" ? ScheduleKind.EveryHours : ScheduleKind.EveryMinutes,
        Interval = unit == "hours" ? 1 : 30
    });

    /// <summary>
    /// Turning the window on starts it at hours 6 to 20; turning it off clears both hours.
    /// </summary>
    private Task ToggleWindow(bool on) => Update(on
        ? _spec with { WindowStartHour = 6, WindowEndHour = 20 }
        : _spec with { WindowStartHour = null, WindowEndHour = null });

    /// <summary>
    /// A cleared field stores null rather than a default hour; the same holds for SetWindowEnd.
    /// </summary>
    private Task SetWindowStart(decimal? value) =>
        Update(_spec with { WindowStartHour = value is { } h ? (int)h : null });

    private Task SetWindowEnd(decimal? value) =>
        Update(_spec with { WindowEndHour = value is { } h ? (int)h : null });

    private Task ToggleWeekdays(bool on) => Update(_spec with { WeekdaysOnly = on });

    private Task SetAt(TimeOnly? value) => Update(_spec with { At = value ?? _spec.At });

    /// <summary>
    /// Values come from DayOfMonthOptions, so anything other than "L" is a day number parsed with
    /// invariant culture; null falls back to day 1.
    /// </summary>
    private Task SetDayOfMonth(string? value) => Update(_spec with
    {
        DayOfMonth = value == "L" ? null : int.Parse(value ?? "1", CultureInfo.InvariantCulture)
    });

    /// <summary>
    /// Removes the day if present, otherwise appends it, so Days ends up in click order rather than
    /// week order.
    /// </summary>
    private Task ToggleDay(DayOfWeek day) => Update(_spec with
    {
        Days = _spec.Days.Contains(day)
            ? _spec.Days.Where(d => d != day).ToList()
            : _spec.Days.Append(day).ToList()
    });

    /// <summary>
    /// The text is kept as typed for display, while the spec gets the same text with null treated
    /// as empty.
    /// </summary>
    private Task SetCustom(string? text)
    {
        _customText = text;
        return Update(ScheduleSpec.Custom(text ?? string.Empty));
    }

    /// <summary>
    /// Common path for control edits: swap in the new spec, then recompute and notify through
    /// EmitAsync.
    /// </summary>
    private Task Update(ScheduleSpec spec)
    {
        _spec = spec;
        return EmitAsync();
    }

    /// <summary>
    /// ValueChanged fires only for a valid cron that differs from _lastValue, so an invalid edit
    /// leaves the parent holding the last valid cron; IsValidChanged fires only when validity
    /// flips, and is raised after ValueChanged.
    /// </summary>
    private async Task EmitAsync()
    {
        Recompute();

        var valid = _error == null;
        if (valid && _cron != _lastValue)
        {
            // Updating _lastValue before invoking lets the following OnParametersSetAsync
            // recognise the echoed value and keep the controls.
            _lastValue = _cron;
            await ValueChanged.InvokeAsync(_cron);
        }

        if (_lastValid != valid)
        {
            _lastValid = valid;
            await IsValidChanged.InvokeAsync(valid);
        }
    }

    /// <summary>
    /// Derives everything the render reads from _spec, in order: the error, then the cron only when
    /// there is no error, then the preview only when there is a cron.
    /// </summary>
    private void Recompute()
    {
        _error = ScheduleCron.Validate(_spec);
        _cron = _error == null ? ScheduleCron.ToCron(_spec) : null;
        _preview = _cron == null
            ? Array.Empty<DateTimeOffset>()
            : ScheduleCron.NextOccurrences(_cron, NowValue, Zone, PreviewCount);
    }

    /// <summary>
    /// Tabs are not one-to-one with ScheduleKind: Every stands for both interval kinds, and Custom
    /// also catches any unlisted kind.
    /// </summary>
    private enum Tab { Every, Daily, Weekly, Monthly, Manual, Custom }
}
