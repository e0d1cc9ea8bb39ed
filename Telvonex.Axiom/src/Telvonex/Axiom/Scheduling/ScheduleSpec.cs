/*
 * Immutable description of a schedule: a Kind plus component settings. These default to every 5
 * minutes, 02:00, day 1 of the month, no days and no window, with CustomCron set by the Custom
 * factory.
 */
using Cronos;

namespace Telvonex.Axiom.Scheduling;

public sealed record ScheduleSpec
{
    public ScheduleKind Kind { get; init; } = ScheduleKind.EveryMinutes;

    // Component fields
    public int Interval { get; init; } = 5;
    public TimeOnly At { get; init; } = new(2, 0);
    public IReadOnlyList<DayOfWeek> Days { get; init; } = Array.Empty<DayOfWeek>();
    public int? DayOfMonth { get; init; } = 1;
    public int? WindowStartHour { get; init; }
    public int? WindowEndHour { get; init; }
    public bool WeekdaysOnly { get; init; }
    /// <summary>
    /// True when either bound is set, so a one-sided window counts.
    /// </summary>
    public bool HasWindow => WindowStartHour.HasValue || WindowEndHour.HasValue;

    // Escape hatch
    public string? CustomCron { get; init; }

    public static ScheduleSpec Manual() => new() { Kind = ScheduleKind.Manual };
    public static ScheduleSpec Custom(string cron) => new() { Kind = ScheduleKind.Custom, CustomCron = cron };
}
