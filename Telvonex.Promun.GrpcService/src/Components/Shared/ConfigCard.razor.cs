/*
 * Renders one editable configuration entry as a two-column row: the label, a status badge and the
 * description on the left, and on the right an input control, default and modified hints, and Save
 * and Reset buttons. BuildRenderTree works out the status and the unsaved state once, and both
 * drive the row styling and the choice of badge. RenderInputControl picks the editor from the
 * lookup items, Config.ConfigType and the metadata. Every editor writes straight into
 * Config.ConfigValue, and the unsaved state is measured against OriginalValue. Save and Reset only
 * raise the parent's callbacks, so the parent does any persisting or restoring.
 */
using System.Text.RegularExpressions;
using Telvonex.Dalrofen.Shared.Configuration;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telvonex.Axiom.Components.Layout;
using Telvonex.Axiom.Components.Primitives;
using static Telvonex.Axiom.Components.Layout.Badge;
using static Telvonex.Axiom.Components.Primitives.Button;

namespace Telvonex.Dalrofen.GrpcService.Components.Shared;

/// <summary>
/// Written as a hand-built render tree, so every element and attribute carries a fixed sequence
/// number that Blazor uses to diff renders.
/// </summary>
public class ConfigCard : ComponentBase
{
    // ── Parameters ───────────────────────────────────────────
    [Parameter, EditorRequired]
    public SdkConfig Config { get; set; } = default!;

    /// <summary>
    /// Optional metadata; when null the row has no description, default, range or required marker,
    /// and no Reset button.
    /// </summary>
    [Parameter]
    public ConfigMetadata? Meta { get; set; }

    /// <summary>
    /// Baseline for the unsaved check; null and an empty string count as equal.
    /// </summary>
    [Parameter]
    public string? OriginalValue { get; set; }

    /// <summary>
    /// When non-empty, this list overrides every other input choice and always produces a dropdown.
    /// </summary>
    [Parameter]
    public List<LookupItem>? LookupItems { get; set; }

    /// <summary>
    /// Disables the Save and Reset buttons but not the input control.
    /// </summary>
    [Parameter]
    public bool IsBusy { get; set; }

    /// <summary>
    /// Disables the input and hides both buttons.
    /// </summary>
    [Parameter]
    public bool DbUnavailable { get; set; }

    [Parameter]
    public EventCallback OnSave { get; set; }

    [Parameter]
    public EventCallback OnReset { get; set; }

    // ── Render ───────────────────────────────────────────────
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Computed once per render and shared by the outer CSS class and the badge choice.
        var status = GetConfigStatus();
        // Edits change Config.ConfigValue in place, so this turns true as soon as the value
        // differs from OriginalValue.
        var isDirty = IsValueDirty();

        builder.OpenElement(0, "div");
        // An unsaved edit replaces the status border, for example the red required border, with
        // the accent border.
        builder.AddAttribute(1, "class", OuterClass(status, isDirty));

        // Label, badges and description
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "flex-1 min-w-0");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "flex items-center gap-2");

        builder.OpenElement(6, "span");
        builder.AddAttribute(7, "class", "text-sm font-semibold text-text cursor-help");
        builder.AddAttribute(8, "title", Config.ConfigKey);
        // Falls back to a label derived from the key; the raw key is always kept in the tooltip.
        builder.AddContent(9, Meta?.Label ?? GetDisplayLabel(Config.ConfigKey));
        builder.CloseElement();
        builder.AddMarkupContent(10, "\r\n            ");

        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "ml-auto flex shrink-0 items-center gap-1.5");
        // Only one badge is shown, in this order: unsaved, then the status label, then the
        // required marker.
        if (isDirty)
        {
            builder.OpenComponent<Badge>(13);
            builder.AddComponentParameter(14, "Variant", BadgeVariant.Accent);
            builder.AddComponentParameter(15, "Size", BadgeSize.Sm);
            builder.AddAttribute(16, "ChildContent", (RenderFragment)(b => b.AddContent(17, "unsaved")));
            builder.CloseComponent();
        }
        else if (status.label != null)
        {
            builder.OpenComponent<Badge>(18);
            builder.AddComponentParameter(19, "Variant", status.variant);
            builder.AddComponentParameter(20, "Size", BadgeSize.Sm);
            builder.AddAttribute(21, "ChildContent", (RenderFragment)(b => b.AddContent(22, status.label)));
            builder.CloseComponent();
        }
        else if (Meta is { IsRequired: true })
        {
            builder.AddMarkupContent(23,
                "<span class=\"rounded border border-danger/40 px-1.5 text-[0.625rem] font-semibold uppercase tracking-wide text-danger\">required</span>");
        }
        builder.CloseElement();

        builder.CloseElement();

        // The description block is left out entirely when the metadata has no description.
        if (Meta?.Description != null)
        {
            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "mt-1 text-xs text-text-muted leading-relaxed");
            builder.AddContent(26, Meta.Description);
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.AddMarkupContent(27, "\r\n    ");

        // Input, hints and actions
        builder.OpenElement(28, "div");
        builder.AddAttribute(29, "class", "flex shrink-0 items-start gap-2 min-w-[320px]");

        builder.OpenElement(30, "div");
        builder.AddAttribute(31, "class", "flex-1 min-w-0");
        // The control's sequence numbers restart at 0, but they live inside their own fragment, so
        // they don't clash with the numbers here.
        builder.AddContent(32, RenderInputControl());

        var defaultValue = Meta?.DefaultValue;
        var hasDefault = defaultValue != null;
        var hasModified = Config.ModifiedDate.HasValue;
        // The hint line appears only when there is a default, a modified date, or both, and a dot
        // separates the two.
        if (hasDefault || hasModified)
        {
            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "class", "mt-1 flex items-center gap-1 text-[0.6875rem] text-text-faint");
            if (hasDefault)
            {
                builder.OpenElement(35, "span");
                builder.AddContent(36, "Default: ");
                builder.AddContent(37, defaultValue);
                builder.CloseElement();
            }
            if (hasDefault && hasModified)
            {
                builder.AddMarkupContent(38, "<span class=\"text-border\">·</span>");
            }
            if (hasModified)
            {
                builder.OpenElement(39, "span");
                builder.AddContent(40, "modified ");
                // The null-forgiving operator holds because hasModified checked HasValue.
                builder.AddContent(41, FormatRelativeDate(Config.ModifiedDate!.Value));
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.AddMarkupContent(42, "\r\n        ");

        builder.OpenElement(43, "div");
        builder.AddAttribute(44, "class", "flex shrink-0 items-start gap-1 min-w-[80px]");
        // Save needs an unsaved change and a reachable database, and stays visible but disabled
        // while busy.
        if (isDirty && !DbUnavailable)
        {
            builder.OpenComponent<Button>(45);
            builder.AddComponentParameter(46, "Variant", ButtonVariant.Primary);
            builder.AddComponentParameter(47, "Size", ButtonSize.Sm);
            builder.AddComponentParameter(48, "Disabled", IsBusy);
            // Wraps the parent's callback so the click is dispatched against this component and
            // triggers its re-render.
            builder.AddComponentParameter(49, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSave));
            builder.AddAttribute(50, "ChildContent", (RenderFragment)(b => b.AddContent(51, "Save")));
            builder.CloseComponent();
        }
        // Reset depends on the default and not on the unsaved state, with null treated as an empty
        // string on both sides. For example, default "10" and value null compare "" with "10", so
        // Reset appears.
        if (Meta != null && (Config.ConfigValue ?? "") != (Meta.DefaultValue ?? "") && !DbUnavailable)
        {
            builder.OpenComponent<Button>(52);
            builder.AddComponentParameter(53, "Variant", ButtonVariant.Secondary);
            builder.AddComponentParameter(54, "Size", ButtonSize.Sm);
            builder.AddComponentParameter(55, "Disabled", IsBusy);
            builder.AddComponentParameter(56, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnReset));
            builder.AddAttribute(57, "ChildContent", (RenderFragment)(b => b.AddContent(58, "Reset")));
            builder.CloseComponent();
        }
        builder.CloseElement();

        builder.CloseElement();

        builder.CloseElement();
    }

    // ── Helpers ──────────────────────────────────────────────
    private static string OuterClass(
        (string? label, BadgeVariant variant, string borderClass) status,
        bool isDirty)
    {
        var baseClass =
            "flex items-start justify-between gap-4 px-4 py-3 border-b border-border-muted last:border-b-0 transition-colors hover:bg-surface-sunken/40";
        // The status border class begins with a space or is empty, so it joins the base class
        // directly.
        var dirtyClass = isDirty ? " border-l-2 border-l-accent bg-accent/5" : status.borderClass;
        return baseClass + dirtyClass;
    }

    private bool IsValueDirty()
    {
        var original = OriginalValue ?? "";
        var current = Config.ConfigValue ?? "";
        return current != original;
    }

    /// <summary>
    /// Returns the badge text, its variant and an extra border class. A null label means no status
    /// badge.
    /// </summary>
    private (string? label, BadgeVariant variant, string borderClass) GetConfigStatus()
    {
        var value = Config.ConfigValue ?? "";
        var defaultValue = Meta?.DefaultValue ?? "";
        var isRequired = Meta?.IsRequired ?? false;

        // Whitespace-only values count as not configured. Only a required entry gets the danger
        // badge and the red left border.
        if (string.IsNullOrWhiteSpace(value))
        {
            return isRequired
                ? ("not configured", BadgeVariant.Danger, " border-l-2 border-l-danger bg-danger/5")
                : ("not configured", BadgeVariant.Neutral, "");
        }

        // The comparison is exact and case-sensitive. If the default is empty, a blank value never
        // reaches it and shows as not configured.
        if (value == defaultValue)
        {
            return ("default", BadgeVariant.Neutral, "");
        }

        return (null, BadgeVariant.Neutral, "");
    }

    /// <summary>
    /// Booleans are stored as lowercase "true" or "false", because bool.ToString gives "True" or
    /// "False".
    /// </summary>
    private void OnBoolChanged(bool value) => Config.ConfigValue = value.ToString().ToLowerInvariant();

    private void OnValueChanged(string value) => Config.ConfigValue = value;

    /// <summary>
    /// The branches are checked in order: lookup items, the boolean type, valid values or a
    /// dropdown input type, datetime, number, then json or textarea, and finally plain text.
    /// </summary>
    private RenderFragment RenderInputControl() => builder =>
    {
        var inputType = Meta?.InputType;

        var hasValidValues = Meta?.ValidValues is { Length: > 0 };

        // Check if database is unavailable (disable input controls)
        var dbLocked = DbUnavailable;

        // Lookup-driven dropdown: takes priority over all other controls
        if (LookupItems is { Count: > 0 })
        {
            builder.OpenElement(0, "select");
            builder.AddAttribute(1, "class", InputClass);
            builder.AddAttribute(2, "value", Config.ConfigValue);
            builder.AddAttribute(3, "onchange",
                EventCallback.Factory.Create<ChangeEventArgs>(this, e => OnValueChanged(e.Value?.ToString() ?? string.Empty)));
            if (dbLocked) builder.AddAttribute(4, "disabled", true);

            // The leading empty option lets the user clear the value, which stores an empty
            // string.
            builder.OpenElement(5, "option");
            builder.AddAttribute(6, "value", "");
            builder.AddContent(7, "(select)");
            builder.CloseElement();

            // Each item uses three consecutive sequence numbers, so item i uses 8+3i to 10+3i. The
            // first item gets 8, 9 and 10.
            var seq = 8;
            foreach (var option in LookupItems)
            {
                builder.OpenElement(seq++, "option");
                builder.AddAttribute(seq++, "value", option.Value);
                builder.AddContent(seq++, option.Label);
                builder.CloseElement();
            }

            builder.CloseElement();
            return;
        }

        // The type check is case-sensitive, so "Boolean" falls through to the later branches.
        if (Config.ConfigType == "boolean")
        {
            builder.OpenElement(0, "label");
            builder.AddAttribute(1, "class", $"relative inline-flex h-6 w-11 shrink-0 items-center{(dbLocked ? " opacity-50 cursor-not-allowed" : " cursor-pointer")}");

            builder.OpenElement(2, "input");
            builder.AddAttribute(3, "type", "checkbox");
            builder.AddAttribute(4, "class", "peer sr-only");
            // The box is checked only for "true" in any letter case; null or any other text shows
            // it unchecked.
            builder.AddAttribute(5, "checked",
                Config.ConfigValue?.Equals("true", StringComparison.OrdinalIgnoreCase) ?? false);
            builder.AddAttribute(6, "onchange",
                EventCallback.Factory.Create<ChangeEventArgs>(this, e => OnBoolChanged((bool)e.Value!)));
            if (dbLocked) builder.AddAttribute(7, "disabled", true);
            builder.CloseElement();

            builder.OpenElement(8, "span");
            builder.AddAttribute(9, "class",
                "absolute inset-0 rounded-full bg-border peer-checked:bg-accent transition-colors");
            builder.CloseElement();

            builder.OpenElement(10, "span");
            builder.AddAttribute(11, "class",
                "pointer-events-none absolute top-0.5 left-0.5 h-5 w-5 rounded-full bg-white shadow-sm transition-transform peer-checked:translate-x-5");
            builder.CloseElement();

            builder.CloseElement();
        }
        else if (hasValidValues || inputType == "dropdown")
        {
            builder.OpenElement(0, "select");
            builder.AddAttribute(1, "class", InputClass);
            builder.AddAttribute(2, "value", Config.ConfigValue);
            builder.AddAttribute(3, "onchange",
                EventCallback.Factory.Create<ChangeEventArgs>(this, e => OnValueChanged(e.Value?.ToString() ?? string.Empty)));
            if (dbLocked) builder.AddAttribute(4, "disabled", true);

            builder.OpenElement(5, "option");
            builder.AddAttribute(6, "value", "");
            // The empty option names the default when there is one, hinting that an empty value
            // falls back to it.
            builder.AddContent(7, Meta?.DefaultValue is { } d ? $"(default: {d})" : "(select)");
            builder.CloseElement();

            if (Meta?.ValidValues is { } validValues)
            {
                var seq = 8;
                foreach (var v in validValues)
                {
                    builder.OpenElement(seq++, "option");
                    builder.AddAttribute(seq++, "value", v);
                    builder.AddContent(seq++, v);
                    builder.CloseElement();
                }
            }

            builder.CloseElement();
        }
        else if (Config.ConfigType == "datetime" || inputType == "datepicker")
        {
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "datetime-local");
            builder.AddAttribute(2, "class", InputClass);
            // Converts the stored value into the datetime-local input format. If the conversion
            // yields null, the raw stored value is passed through instead.
            builder.AddAttribute(3, "value",
                Config.ConfigValue.ToHtmlDateTimeLocal() ?? Config.ConfigValue);
            builder.AddAttribute(4, "onchange",
                EventCallback.Factory.Create<ChangeEventArgs>(this, e =>
                {
                    var raw = e.Value?.ToString() ?? string.Empty;
                    // Reverses the conversion on change, and keeps the raw input text if it can't
                    // be converted.
                    Config.ConfigValue = raw.FromHtmlDateTimeLocal() ?? raw;
                }));
            if (dbLocked) builder.AddAttribute(5, "disabled", true);
            builder.CloseElement();
        }
        else if (Config.ConfigType == "integer" || Config.ConfigType == "decimal")
        {
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "number");
            builder.AddAttribute(2, "class", InputClass);
            // The step gives whole numbers for integers and two decimal places for decimals.
            builder.AddAttribute(3, "step", Config.ConfigType == "integer" ? "1" : "0.01");
            builder.AddAttribute(4, "value", Config.ConfigValue);
            builder.AddAttribute(5, "placeholder", Meta?.DefaultValue ?? "");
            if (Meta?.MinValue != null)
                builder.AddAttribute(6, "min", Meta.MinValue.ToString());
            if (Meta?.MaxValue != null)
                builder.AddAttribute(7, "max", Meta.MaxValue.ToString());
            builder.AddAttribute(8, "onchange",
                EventCallback.Factory.Create<ChangeEventArgs>(this, e => OnValueChanged(e.Value?.ToString() ?? string.Empty)));
            if (dbLocked) builder.AddAttribute(9, "disabled", true);
            builder.CloseElement();

            // The range hint shows a missing minimum as 0 and a missing maximum as "...". For
            // example, a max of 100 with no min prints "(0 - 100)".
            if (Meta?.MinValue != null || Meta?.MaxValue != null)
            {
                var displayMax = Meta?.MaxValue?.ToString() ?? "...";
                builder.OpenElement(10, "span");
                builder.AddAttribute(11, "class", "mt-0.5 block text-[0.6875rem] italic text-text-muted");
                builder.AddContent(12, $"({Meta?.MinValue ?? 0} - {displayMax})");
                builder.CloseElement();
            }
        }
        else if (Config.ConfigType == "json" || inputType == "textarea")
        {
            builder.OpenElement(0, "textarea");
            builder.AddAttribute(1, "class", TextareaClass);
            builder.AddAttribute(2, "value", Config.ConfigValue);
            builder.AddAttribute(3, "oninput",
                EventCallback.Factory.Create<ChangeEventArgs>(this, e => Config.ConfigValue = e.Value?.ToString() ?? string.Empty));
            if (dbLocked) builder.AddAttribute(4, "disabled", true);
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "text");
            builder.AddAttribute(2, "class", InputClass);
            builder.AddAttribute(3, "value", Config.ConfigValue);
            builder.AddAttribute(4, "placeholder", Meta?.DefaultValue ?? "");
            builder.AddAttribute(5, "oninput",
                EventCallback.Factory.Create<ChangeEventArgs>(this, e => Config.ConfigValue = e.Value?.ToString() ?? string.Empty));
            // The pattern is passed to the browser's input validation, and it only marks the field
            // as invalid without blocking the stored value.
            if (!string.IsNullOrEmpty(Meta?.ValidationPattern))
            {
                builder.AddAttribute(6, "pattern", Meta.ValidationPattern);
                // The hint is looked up from the config key, not from the pattern, and it is only
                // used when a pattern exists.
                var hint = Config.ConfigKey.GetPatternHint();
                if (hint != null) builder.AddAttribute(7, "title", hint);
            }
            if (dbLocked) builder.AddAttribute(8, "disabled", true);
            builder.CloseElement();
            // The same hint is shown again below the input, in addition to the tooltip.
            if (!string.IsNullOrEmpty(Meta?.ValidationPattern))
            {
                var patternHint = Config.ConfigKey.GetPatternHint();
                if (patternHint != null)
                {
                    builder.OpenElement(9, "span");
                    builder.AddAttribute(10, "class", "mt-0.5 block text-[0.6875rem] italic text-text-muted");
                    builder.AddContent(11, patternHint);
                    builder.CloseElement();
                }
            }
        }
    };

    // ── Input class constants ─────────────────────────────────
    private const string InputClass =
        "w-full h-9 rounded-md border border-border bg-surface-raised px-2.5 text-sm text-text font-mono focus:outline-none focus:ring-2 focus:ring-ring focus:border-accent disabled:opacity-50 disabled:cursor-not-allowed transition-colors";

    /// <summary>
    /// Matches the input styling, but sets a minimum height and allows vertical resizing instead of
    /// a fixed height.
    /// </summary>
    private const string TextareaClass =
        "w-full min-h-[2.5rem] rounded-md border border-border bg-surface-raised px-2.5 py-1.5 text-sm text-text font-mono focus:outline-none focus:ring-2 focus:ring-ring focus:border-accent disabled:opacity-50 disabled:cursor-not-allowed transition-colors resize-y";

    // ── Friendly label fallback (leaf segment, PascalCase → spaced words) ──
    private static string GetDisplayLabel(string key)
    {
        // Takes the text after the last dot and inserts a space where a lowercase letter or digit
        // meets an uppercase letter. For example, "Sdk.Retry.MaxRetryCount" becomes "Max Retry
        // Count", while "HTTPTimeout" stays unchanged because no lowercase letter comes before the
        // T.
        var leaf = key.Contains('.') ? key[(key.LastIndexOf('.') + 1)..] : key;
        return Regex.Replace(leaf, @"(?<=[a-z\d])(?=[A-Z])", " ");
    }

    // ── Relative date formatter ───────────────────────
    private static string FormatRelativeDate(DateTime date)
    {
        // Only the date parts are compared against the UTC date, and the input's Kind is not
        // converted.
        var today = DateTime.UtcNow.Date;
        var diff = today - date.Date;

        // Whole months are 30-day steps rounded down. For example, 31 days gives "1 month ago",
        // 200 gives "6 months ago", and more than 365 days prints the date as yyyy-MM-dd.
        return diff.Days switch
        {
            0 => "today",
            1 => "yesterday",
            <= 30 => $"{diff.Days} days ago",
            <= 365 => $"{diff.Days / 30} month{(diff.Days / 30 == 1 ? "" : "s")} ago",
            _ => date.ToString("yyyy-MM-dd")
        };
    }
}
