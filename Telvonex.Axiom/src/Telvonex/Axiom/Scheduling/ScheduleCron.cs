using System.Globalization;
using Cronos;

namespace Telvonex.Axiom.Scheduling;

/// <summary>
/// Translates a <see cref="ScheduleSpec"/> to and from a five-field Vixie cron
/// string, and compiles either to a <see cref="CronExpression"/> the engine can
/// schedule against. Field order is minute hour day-of-month month day-of-week,
/// and Vixie's day-of-month/day-of-week rule is preserved verbatim: no field is
/// ever rewritten, so "1st and Monday" stays "(0 0 1 * 1)".
/// </summary>
public static class ScheduleCron
{
    /// <summary>Monday–Friday as a day-of-week field.</summary>
    private static readonly DayOfWeek[] MondayToFriday =
    [
        DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday,
        DayOfWeek.Thursday, DayOfWeek.Friday
    ];

    /// <summary>
    /// Serves both as the Monday–Friday day-of-week field and as the WeekdaysOnly marker that
    /// recognition looks for.
    /// </summary>
    private const string WeekdaysField = "1-5";

    /// <summary>
    /// Recognises a cron string as one of the simple kinds, falling back to
    /// <see cref="ScheduleKind.Custom"/> with the text kept intact. A blank or
    /// null string is a manual schedule, never an error.
    /// </summary>
    public static ScheduleSpec Parse(string? cron)
    {
        if (string.IsNullOrWhiteSpace(cron))
        {
            return ScheduleSpec.Manual();
        }

        // Spacing is collapsed first so extra spaces or tabs don't stop a builder pattern from
        // matching.
        string normalized = Normalize(cron);
        ScheduleSpec? spec = TryRecognize(normalized);

        // Round-trip — the spec has to re-emit the same cron, or it is something
        // this builder can't represent and the text has to survive.
        if (spec is null || Validate(spec) is not null || ToCron(spec) != normalized)
        {
            // Custom keeps the caller's own text, only trimmed, not the normalized form.
            return ScheduleSpec.Custom(cron.Trim());
        }

        return spec;
    }

    /// <summary>Builds the five-field cron; null for a manual schedule.</summary>
    public static string ToCron(ScheduleSpec spec)
    {
        // Invalid specs throw here; Parse validates first, so it never reaches this throw.
        if (Validate(spec) is { } problem)
        {
            throw new ArgumentException(problem, nameof(spec));
        }

        // Only the interval kinds use this; Daily, Weekly and Monthly ignore WeekdaysOnly.
        string dow = spec.WeekdaysOnly ? WeekdaysField : "*";

        return spec.Kind switch
        {
            ScheduleKind.Manual => null!,

            ScheduleKind.Custom => spec.CustomCron.Trim(),

            ScheduleKind.EveryMinutes =>
                $"{Step("*", spec.Interval)} {(spec.HasWindow ? HourRange(spec) : "*")} * * {dow}",

            ScheduleKind.EveryHours =>
                $"0 {Step(spec.HasWindow ? HourRange(spec) : "*", spec.Interval)} * * {dow}",

            ScheduleKind.Daily =>
                $"{spec.At.Minute} {spec.At.Hour} * * *",

            ScheduleKind.Weekly =>
                $"{spec.At.Minute} {spec.At.Hour} * * {DaysField(spec.Days)}",

            ScheduleKind.Monthly =>
                $"{spec.At.Minute} {spec.At.Hour} {spec.DayOfMonth?.ToString(CultureInfo.InvariantCulture) ?? "L"} * *",

            _ => throw new ArgumentOutOfRangeException(nameof(spec))
        };
    }

    /// <summary>
    /// Why a spec can't be saved, or null when it can. Shared by
    /// <see cref="Parse"/> and <see cref="ToCron"/>.
    /// </summary>
    public static string? Validate(ScheduleSpec spec)
    {
        // Kinds whose case doesn't match fall through to the window check below.
        switch (spec.Kind)
        {
            case ScheduleKind.EveryMinutes when spec.Interval is < 1 or > 59:
                return "Choose an interval between 1 and 59 minutes.";

            case ScheduleKind.EveryHours when spec.Interval is < 1 or > 23:
                return "Choose an interval between 1 and 23 hours.";

            case ScheduleKind.Weekly when spec.Days.Count == 0:
                return "Choose at least one day.";

            // A null DayOfMonth matches neither bound and passes, meaning the last day of the
            // month.
            case ScheduleKind.Monthly when spec.DayOfMonth is < 1 or > 31:
                return "Choose a day between 1 and 31, or the last day.";

            case ScheduleKind.Custom:
                return TryValidateCron(spec.CustomCron, out string? problem) ? null : problem;
        }

        // Windows apply only to interval kinds; the end hour is exclusive, so 8 to 18 covers hours
        // 8 through 17.
        if (spec.Kind is ScheduleKind.EveryMinutes or ScheduleKind.EveryHours &&
            (spec.WindowStartHour is not null || spec.WindowEndHour is not null))
        {
            int start;
            int end;

            if (spec.WindowStartHour is int s && spec.WindowEndHour is int e)
            {
                start = s;
                end = e;
            }
            else
            {
                return "Give both a start and an end hour.";
            }

            // End must lie in 1–24 and exceed start, so a window is at least one hour long.
            if (start is < 0 or > 23 || end is < 1 or > 24 || end <= start)
            {
                return "The end hour must be after the start hour.";
            }
        }

        return null;
    }

    /// <summary>Whether <paramref name="cron"/> parses, with the parser's own message when it doesn't.</summary>
    public static bool TryValidateCron(string? cron, out string? error)
    {
        if (string.IsNullOrWhiteSpace(cron))
        {
            error = "Enter a cron expression.";
            return false;
        }

        // Only a CronFormatException becomes a message; any other exception from the parser
        // propagates.
        try
        {
            _ = ParseExpression(cron);
            error = null;
            return true;
        }
        catch (CronFormatException e)
        {
            error = e.Message;
            return false;
        }
    }

    /// <summary>
    /// The next occurrences after <paramref name="after"/>, soonest first, in
    /// <paramref name="zone"/>.
    /// Empty when the expression is invalid or never fires.
    /// </summary>
    public static IReadOnlyList<DateTimeOffset> NextOccurrences(
        string cron, DateTimeOffset after, TimeZoneInfo zone, int count = 5)
    {
        // A non-positive count and an unparseable expression both give an empty list.
        if (count <= 0 || !TryValidateCron(cron, out _))
        {
            return [];
        }

        CronExpression expression = ParseExpression(cron);
        var occurrences = new List<DateTimeOffset>(count);
        DateTimeOffset cursor = after;

        while (occurrences.Count < count)
        {
            // Exclusive, so moving the cursor onto the last result doesn't return that same time
            // again.
            DateTimeOffset? next = expression.GetNextOccurrence(cursor, zone, inclusive: false);
            if (next is null)
            {
                // Stops early when the expression has no further occurrence, returning fewer than
                // count.
                break;
            }

            occurrences.Add(next.Value);
            cursor = next.Value;
        }

        return occurrences;
    }

    /// <summary>The plain-English sentence for a cron string.</summary>
    public static string Describe(string? cron)
    {
        // Blank text describes as "Manual only" and unrecognised text as "Custom schedule".
        return Describe(Parse(cron));
    }

    public static string Describe(ScheduleSpec spec)
    {
        string time = spec.At.ToString("HH:mm", CultureInfo.InvariantCulture);

        return spec.Kind switch
        {
            ScheduleKind.Manual => "Manual only",

            ScheduleKind.Custom => "Custom schedule",

            ScheduleKind.EveryMinutes =>
                (spec.Interval == 1 ? "Every minute" : $"Every {spec.Interval} minutes") + Qualifiers(spec),

            ScheduleKind.EveryHours =>
                (spec.Interval == 1 ? "Every hour" : $"Every {spec.Interval} hours") + Qualifiers(spec),

            ScheduleKind.Daily =>
                $"Every day at {time}",

            ScheduleKind.Weekly =>
                IsMondayToFriday(spec.Days)
                    ? $"Every weekday at {time}"
                    : $"Every {JoinDays(spec.Days)} at {time}",

            ScheduleKind.Monthly => spec.DayOfMonth is null
                ? $"Monthly on the last day at {time}"
                : $"Monthly on the {Ordinal(spec.DayOfMonth.Value)} at {time}",

            _ => spec.Kind.ToString()
        };
    }

    /// <summary>
    /// Accepts both textbook shapes: five fields, or six with an explicit
    /// leading seconds field.
    /// </summary>
    private static CronExpression ParseExpression(string cron)
    {
        string trimmed = cron.Trim();

        // Macro strings starting with '@' have no fields to count and use the standard format;
        // counting on normalized text keeps extra spaces from adding fields.
        int fields = trimmed.StartsWith('@') ? 5 : Normalize(trimmed).Split(' ').Length;

        // Any count other than 6 goes to the standard parser, which reports a wrong field count
        // itself.
        return CronExpression.Parse(trimmed, fields == 6
            ? CronFormat.IncludeSeconds
            : CronFormat.Standard);
    }

    /// <summary>
    /// Matches a normalized cron string against the patterns the builder writes,
    /// field by field. Null when no pattern fits; the caller keeps the text.
    /// </summary>
    private static ScheduleSpec? TryRecognize(string cron)
    {
        string[] field = cron.Split(' ');
        // The builder never writes a month, so any month other than "*" stays custom.
        if (field.Length != 5 || field[3] != "*")
        {
            return null;
        }

        string minute = field[0];
        string hour = field[1];
        string dayOfMonth = field[2];
        string dayOfWeek = field[4];

        if (dayOfMonth == "*" && dayOfWeek is "*" or WeekdaysField)
        {
            bool weekdays = dayOfWeek == WeekdaysField;

            // Order matters: "* * * * *" is every minute, "0 * * * *" fails the minute step and
            // becomes every hour, and "0 8 * * *" falls through to a daily time.
            if (TryStep(minute, out int minuteStep) && TryHourWindow(hour, out int? minuteWindowStart, out int? minuteWindowEnd))
            {
                return new ScheduleSpec
                {
                    Kind = ScheduleKind.EveryMinutes, Interval = minuteStep,
                    WeekdaysOnly = weekdays, WindowStartHour = minuteWindowStart, WindowEndHour = minuteWindowEnd
                };
            }

            if (minute == "0" && TryHourStep(hour, out int hourStep, out int? hourWindowStart, out int? hourWindowEnd))
            {
                return new ScheduleSpec
                {
                    Kind = ScheduleKind.EveryHours, Interval = hourStep,
                    WeekdaysOnly = weekdays, WindowStartHour = hourWindowStart, WindowEndHour = hourWindowEnd
                };
            }

            if (TryTime(minute, hour, out TimeOnly at))
            {
                // Weekday-only fixed times become Weekly Monday–Friday, because Daily never emits
                // a day-of-week field.
                return weekdays
                    ? new ScheduleSpec { Kind = ScheduleKind.Weekly, At = at, Days = MondayToFriday }
                    : new ScheduleSpec { Kind = ScheduleKind.Daily, At = at };
            }

            return null;
        }

        // A list such as "1,3,5" is weekly; unsorted or duplicate lists like "5,1" re-emit as
        // "1,5" and so fail the round trip.
        if (dayOfMonth == "*" && TryTime(minute, hour, out TimeOnly weeklyAt) &&
            TryDays(dayOfWeek, out IReadOnlyList<DayOfWeek> days))
        {
            return new ScheduleSpec { Kind = ScheduleKind.Weekly, At = weeklyAt, Days = days };
        }

        if (dayOfWeek == "*" && TryTime(minute, hour, out TimeOnly monthlyAt))
        {
            if (dayOfMonth == "L")
            {
                return new ScheduleSpec { Kind = ScheduleKind.Monthly, At = monthlyAt, DayOfMonth = null };
            }

            // Only a plain 1–31 number or "L" is monthly; lists and ranges stay custom.
            if (TryInt(dayOfMonth, 1, 31, out int day))
            {
                return new ScheduleSpec { Kind = ScheduleKind.Monthly, At = monthlyAt, DayOfMonth = day };
            }
        }

        return null;
    }

    private static bool TryStep(string field, out int step)
    {
        step = 1;
        return field == "*" || (field.StartsWith("*/", StringComparison.Ordinal) && TryInt(field[2..], 1, 59, out step));
    }

    /// <summary>Reads <c>*</c>, <c>8-17</c> or nothing — never half a window.</summary>
    private static bool TryHourWindow(string field, out int? start, out int? end)
    {
        start = end = null;
        if (field == "*")
        {
            return true;
        }

        string[] part = field.Split('-');
        // A single hour like "8-8" is allowed and becomes the window 8 to 9.
        if (part.Length == 2 && TryInt(part[0], 0, 23, out int first) && TryInt(part[1], 0, 23, out int last) && last >= first)
        {
            start = first;
            // Stored exclusive: "8-17" becomes start 8, end 18.
            end = last + 1;
            return true;
        }

        return false;
    }

    private static bool TryHourStep(string field, out int step, out int? start, out int? end)
    {
        step = 1;
        int slash = field.IndexOf('/', StringComparison.Ordinal);
        string range = slash < 0 ? field : field[..slash];

        if (slash >= 0 && !TryInt(field[(slash + 1)..], 1, 23, out step))
        {
            start = end = null;
            return false;
        }

        return TryHourWindow(range, out start, out end);
    }

    private static bool TryTime(string minute, string hour, out TimeOnly time)
    {
        time = default;
        if (TryInt(minute, 0, 59, out int m) && TryInt(hour, 0, 23, out int h))
        {
            time = new TimeOnly(h, m);
            return true;
        }

        return false;
    }

    private static bool TryDays(string field, out IReadOnlyList<DayOfWeek> days)
    {
        var found = new List<DayOfWeek>();
        foreach (string part in field.Split(','))
        {
            // Only 0–6 are accepted, so "7" or a range such as "1-3" makes the whole field
            // unrecognised.
            if (!TryInt(part, 0, 6, out int day))
            {
                days = [];
                return false;
            }

            found.Add((DayOfWeek)day);
        }

        days = found;
        return true;
    }

    /// <summary>
    /// Plain decimal only, without leading zeros — so "0" round-trips but "00"
    /// doesn't and falls through to Custom, which is what a hand-edited "03" deserves.
    /// </summary>
    private static bool TryInt(string s, int min, int max, out int value)
    {
        // NumberStyles.None also rejects signs and surrounding whitespace.
        return int.TryParse(s, NumberStyles.None, CultureInfo.InvariantCulture, out value) &&
               value >= min && value <= max &&
               value.ToString(CultureInfo.InvariantCulture) == s;
    }

    private static string Step(string range, int interval)
    {
        // An interval of 1 writes the bare range, so no "/1" is ever emitted.
        return interval == 1 ? range : $"{range}/{interval}";
    }

    private static string HourRange(ScheduleSpec spec)
    {
        // Converts the exclusive end back: start 8, end 18 writes "8-17".
        return $"{spec.WindowStartHour}-{(spec.WindowEndHour is int end ? end - 1 : (int?)null)}";
    }

    private static string DaysField(IReadOnlyList<DayOfWeek> days)
    {
        // Duplicates are dropped and days sorted Sunday first; exactly Monday–Friday collapses to
        // "1-5".
        return IsMondayToFriday(days)
            ? WeekdaysField
            : string.Join(',', days.Distinct().Order().Select(d => ((int)d).ToString(CultureInfo.InvariantCulture)));
    }

    private static bool IsMondayToFriday(IReadOnlyList<DayOfWeek> days)
    {
        // Order and duplicates are ignored, so Friday, Monday–Thursday still counts.
        return days.Distinct().Order().SequenceEqual(MondayToFriday);
    }

    private static string Qualifiers(ScheduleSpec spec)
    {
        // Shows the exclusive end: 8 to 18 reads ", 08:00–18:00".
        return (spec.HasWindow ? $", {spec.WindowStartHour:00}:00–{spec.WindowEndHour:00}:00" : "") +
               (spec.WeekdaysOnly ? ", weekdays" : "");
    }

    /// <summary>"Monday, Wednesday and Friday" — commas between, "and" before the last.</summary>
    private static string JoinDays(IReadOnlyList<DayOfWeek> days)
    {
        string[] names = days
            .Distinct()
            .OrderBy(d => ((int)d + 6) % 7)
            .Select(d => CultureInfo.InvariantCulture.DateTimeFormat.GetDayName(d))
            .ToArray();

        return names.Length switch
        {
            1 => names[0],
            _ => string.Join(", ", names[..^1]) + " and " + names[^1]
        };
    }

    private static string Ordinal(int day)
    {
        // 11, 12 and 13 take "th"; otherwise the last digit decides: 21st, 22nd, 23rd.
        string suffix = (day % 100) switch
        {
            11 or 12 or 13 => "th",
            _ => (day % 10) switch { 1 => "st", 2 => "nd", 3 => "rd", _ => "th" }
        };

        return day + suffix;
    }

    /// <summary>Runs collapse to one space and ends are trimmed, so comparison is structural.</summary>
    private static string Normalize(string cron)
    {
        // A null separator splits on any whitespace, tabs and newlines included.
        return string.Join(' ', cron.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries));
    }
}
