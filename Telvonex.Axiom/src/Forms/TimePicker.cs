/*
 * Provides a form time field built on Dropdown. The trigger button shows the formatted Value or a
 * placeholder, and the popup shows hour and minute columns, an AM/PM column in 12-hour mode, and
 * Now and Done buttons. Each click builds a new TimeOnly from the current Value (midnight when
 * null) with one part replaced. UpdateValue then stores it locally and raises ValueChanged for
 * two-way binding. OnParametersSet reads a validation message from the cascading EditContext
 * through ValidationFor; that message replaces the helper text and turns the border red.
 */
using Telvonex.Axiom.Components.Primitives;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Linq.Expressions;

namespace Telvonex.Axiom.Components.Forms
{
    public class TimePicker : ComponentBase
    {
        /// <summary>
        /// Filled by the reference capture when the Dropdown renders; the Done button closes the
        /// popup through it.
        /// </summary>
        private Dropdown _dropdown = default!;
        /// <summary>
        /// Recomputed on each OnParametersSet. While it is non-empty, the error text replaces the
        /// helper text and the trigger gets a red border.
        /// </summary>
        private string? _validationMessage;
        [Parameter] public TimeOnly? Value           { get; set; }
        [Parameter] public EventCallback<TimeOnly?> ValueChanged { get; set; }
        [Parameter] public string?  Label            { get; set; }
        [Parameter] public string?  Placeholder      { get; set; }
        [Parameter] public string?  HelperText       { get; set; }
        [Parameter] public bool     Use24Hour        { get; set; } = false;
        /// <summary>
        /// Values below 1 are treated as 1 by DisplayMinutes and SetNow.
        /// </summary>
        [Parameter] public int      MinuteStep       { get; set; } = 5;
        [Parameter] public bool     Disabled         { get; set; } = false;
        [Parameter] public string?  Class            { get; set; }
        [CascadingParameter] private EditContext? EditContext { get; set; }
        [Parameter] public Expression<Func<TimeOnly?>>? ValidationFor { get; set; }

        private bool HasError => !string.IsNullOrEmpty(_validationMessage);

        // Hour options: 1–12 (12h) or 0–23 (24h)
        private IEnumerable<int> DisplayHours => Use24Hour
            ? Enumerable.Range(0, 24)
            : Enumerable.Range(1, 12);

        /// <summary>
        /// Counts from 0 while below 60. For example, step 15 yields 0, 15, 30, 45, and step 7
        /// yields 0 to 56 in nine values. A Value minute that is not in the list leaves no minute
        /// highlighted.
        /// </summary>
        private IEnumerable<int> DisplayMinutes
        {
            get
            {
                int step = MinuteStep < 1 ? 1 : MinuteStep;
                for (int m = 0; m < 60; m += step) yield return m;
            }
        }

        /// <summary>
        /// Maps a 0–23 hour to its 12-hour label so it can be compared with DisplayHours: 0 and 12
        /// become 12, and 15 becomes 3.
        /// </summary>
        private int DisplayHour(int hour24) => Use24Hour ? hour24 : (hour24 % 12 == 0 ? 12 : hour24 % 12);

        /// <summary>
        /// The tt designator comes from the current culture, so the AM/PM text can differ from the
        /// AM and PM buttons.
        /// </summary>
        private string FormatTime(TimeOnly t) => Use24Hour
            ? t.ToString("HH:mm")
            : t.ToString("hh:mm tt");

        /// <summary>
        /// Scrollbars are hidden in each engine's syntax, but the column still scrolls within its
        /// max height.
        /// </summary>
        private const string ColumnClass =
            "flex flex-col max-h-56 overflow-y-auto py-1 w-14 text-center [scrollbar-width:none] [-ms-overflow-style:none] [&::-webkit-scrollbar]:hidden";

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", Class);

            if (!string.IsNullOrEmpty(Label))
            {
                builder.OpenElement(2, "label");
                builder.AddAttribute(3, "class", "block text-sm font-medium text-text mb-1.5");
                builder.AddContent(4, Label);
                builder.CloseElement();
            }

            builder.OpenComponent<Dropdown>(5);
            builder.AddComponentParameter(6, "Class", "block w-full");
            builder.AddComponentParameter(7, "WidthClass", "w-auto");
            // The fragments are methods of this component, so they read the current Value and
            // error state each time Dropdown renders them.
            builder.AddAttribute(8, "Trigger", (RenderFragment)BuildTrigger);
            builder.AddAttribute(21, "Content", (RenderFragment)BuildContent);
            builder.AddComponentReferenceCapture(60, reference => _dropdown = (Dropdown)reference);
            builder.CloseComponent();

            if (!string.IsNullOrEmpty(HelperText) && !HasError)
            {
                builder.OpenElement(61, "p");
                builder.AddAttribute(62, "class", "mt-1 text-xs text-text-muted");
                builder.AddContent(63, HelperText);
                builder.CloseElement();
            }

            if (HasError)
            {
                builder.OpenElement(64, "p");
                builder.AddAttribute(65, "class", "mt-1 text-xs text-danger");
                builder.AddContent(66, _validationMessage);
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        private void BuildTrigger(RenderTreeBuilder builder)
        {
            builder.OpenElement(9, "button");
            builder.AddAttribute(10, "type", "button");
            // A false boolean attribute is left out of the markup by Blazor, so the button is
            // enabled.
            builder.AddAttribute(11, "disabled", Disabled);
            builder.AddAttribute(12, "class",
                "w-full h-10 rounded-md border border-border bg-surface-raised px-3 text-sm text-left " +
                "flex items-center gap-2 " +
                "focus:outline-none focus:ring-2 focus:ring-ring focus:border-accent " +
                "disabled:opacity-50 disabled:cursor-not-allowed transition-colors " +
                (HasError ? "border-danger" : ""));

            builder.OpenComponent<Icon>(13);
            builder.AddComponentParameter(14, "Name", "clock");
            builder.AddComponentParameter(15, "Size", 16);
            builder.AddComponentParameter(16, "Class", "shrink-0 text-text-faint");
            builder.CloseComponent();

            builder.OpenElement(18, "span");
            builder.AddAttribute(19, "class", (Value.HasValue ? "text-text" : "text-text-faint") + " flex-1 truncate tabular-nums");
            // The ?? binds tighter than ?:, so the built-in text is used only when there is no
            // Value and no Placeholder.
            builder.AddContent(20, Value.HasValue ? FormatTime(Value.Value) : Placeholder ?? "Select time…");
            builder.CloseElement();

            builder.CloseElement();
        }

        private void BuildContent(RenderTreeBuilder builder)
        {
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "flex items-stretch divide-x divide-border-muted select-none");

            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", ColumnClass);
            foreach (var hour in DisplayHours)
            {
                // Compares labels, not stored hours: Value 15:40 highlights 3, and 00:10
                // highlights 12.
                bool selected = Value.HasValue && DisplayHour(Value.Value.Hour) == hour;
                builder.OpenElement(26, "button");
                builder.AddAttribute(27, "type", "button");
                // A foreach variable is new on each pass, so each button's lambda sets its own
                // hour.
                builder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SetHour(hour)));
                builder.AddAttribute(29, "class", "px-3 py-1.5 text-sm tabular-nums transition-colors " +
                    (selected ? "bg-accent text-accent-contrast font-medium" : "text-text hover:bg-border-muted"));
                // Hours are zero-padded in 24-hour mode (07) and left bare in 12-hour mode (7).
                builder.AddContent(30, hour.ToString(Use24Hour ? "00" : "0"));
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.OpenElement(32, "div");
            builder.AddAttribute(33, "class", ColumnClass);
            foreach (var minute in DisplayMinutes)
            {
                bool selected = Value.HasValue && Value.Value.Minute == minute;
                builder.OpenElement(34, "button");
                builder.AddAttribute(35, "type", "button");
                builder.AddAttribute(36, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SetMinute(minute)));
                builder.AddAttribute(37, "class", "px-3 py-1.5 text-sm tabular-nums transition-colors " +
                    (selected ? "bg-accent text-accent-contrast font-medium" : "text-text hover:bg-border-muted"));
                builder.AddContent(38, minute.ToString("00"));
                builder.CloseElement();
            }
            builder.CloseElement();

            if (!Use24Hour)
            {
                builder.OpenElement(39, "div");
                builder.AddAttribute(40, "class", "flex flex-col py-1 w-12 text-center");
                foreach (var period in new[] { "AM", "PM" })
                {
                    // AM is highlighted for hours 0–11 and PM for 12–23; with no Value, neither is
                    // highlighted.
                    bool selected = Value.HasValue && (Value.Value.Hour >= 12) == (period == "PM");
                    builder.OpenElement(41, "button");
                    builder.AddAttribute(42, "type", "button");
                    builder.AddAttribute(43, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SetPeriod(period)));
                    builder.AddAttribute(44, "class", "px-3 py-1.5 text-sm font-medium transition-colors " +
                        (selected ? "bg-accent text-accent-contrast" : "text-text hover:bg-border-muted"));
                    builder.AddContent(45, period);
                    builder.CloseElement();
                }
                builder.CloseElement();
            }

            builder.CloseElement();

            builder.OpenElement(47, "div");
            builder.AddAttribute(48, "class", "border-t border-border-muted px-2 py-1.5 flex items-center justify-between");

            builder.OpenElement(49, "button");
            builder.AddAttribute(50, "type", "button");
            builder.AddAttribute(51, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SetNow));
            builder.AddAttribute(52, "class", "px-2 py-1 text-xs font-medium text-text-muted hover:text-text transition-colors");
            builder.AddContent(53, "Now");
            builder.CloseElement();

            builder.OpenElement(55, "button");
            builder.AddAttribute(56, "type", "button");
            // Only closes the popup; every click has already committed its value through
            // UpdateValue.
            builder.AddAttribute(57, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _dropdown?.Close(); }));
            builder.AddAttribute(58, "class", "px-2 py-1 text-xs font-medium text-accent hover:text-accent-hover transition-colors");
            builder.AddContent(59, "Done");
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// The message is refreshed only when parameters are set, so it follows the parent's
        /// re-renders rather than tracking the EditContext by itself.
        /// </summary>
        protected override void OnParametersSet()
        {
            _validationMessage = null;
            if (EditContext is not null && ValidationFor is not null)
            {
                var field = FieldIdentifier.Create(ValidationFor);
                // Only the first message for the field is shown.
                _validationMessage = EditContext.GetValidationMessages(field).FirstOrDefault();
            }
        }

        private async Task SetHour(int displayHour)
        {
            // With no Value, the pick starts from 00:00, so in 12-hour mode the first hour click
            // lands in AM.
            var current = Value ?? new TimeOnly(0, 0);
            int h;
            if (Use24Hour)
            {
                h = displayHour;
            }
            else
            {
                bool isPM = current.Hour >= 12;
                // Keeps the current half of the day: at 14:20, picking 3 gives 15:20 and picking
                // 12 gives 0 + 12 = 12:20. In AM, picking 12 gives 00:20.
                h = displayHour % 12 + (isPM ? 12 : 0);
            }
            await UpdateValue(new TimeOnly(h, current.Minute));
        }

        private async Task SetMinute(int minute)
        {
            var current = Value ?? new TimeOnly(0, 0);
            // Keeps the hour and takes the minute from the DisplayMinutes list.
            await UpdateValue(new TimeOnly(current.Hour, minute));
        }

        private async Task SetPeriod(string period)
        {
            var current = Value ?? new TimeOnly(0, 0);
            bool wantPM = period == "PM";
            bool isPM = current.Hour >= 12;
            // Clicking the half already in effect changes nothing and raises no ValueChanged.
            if (wantPM == isPM) return;

            // Shifting by 12 keeps the clock label: 09:15 becomes 21:15, and 12:00 becomes 00:00.
            // The early return keeps the result within 0–23.
            int newHour = wantPM ? current.Hour + 12 : current.Hour - 12;
            await UpdateValue(new TimeOnly(newHour, current.Minute));
        }

        private async Task SetNow()
        {
            // Uses the local time of the machine running this code; seconds are dropped by the
            // TimeOnly constructor below.
            var now = TimeOnly.FromDateTime(DateTime.Now);
            int step = MinuteStep < 1 ? 1 : MinuteStep;
            // Integer division rounds down to the step: 10:38 gives 35 with step 5 and 30 with
            // step 15. The result never exceeds 59, so the hour never rolls over.
            int snapped = (now.Minute / step) * step;
            await UpdateValue(new TimeOnly(now.Hour, snapped));
        }

        private async Task UpdateValue(TimeOnly value)
        {
            // Setting Value locally lets the popup highlight the new time before the parent passes
            // it back; the parent's next parameter set replaces it.
            Value = value;
            await ValueChanged.InvokeAsync(value);
        }
    }
}
