using System.Globalization;

namespace Telvonex.Axiom.Scheduling;

/// <summary>
/// Formats job run times for humans. The inputs are plain
/// <see cref="DateTimeOffset"/>s and an explicit clock, so every branch is
/// instantly testable — nothing here reads the wall clock on its own.
/// </summary>
public static class RunTimeText
{
    /// <summary>A short, sentence-safe relative time: "just now", "3 min ago", "in 2 h".</summary>
    public static string Relative(DateTimeOffset when, DateTimeOffset now)
    {
        TimeSpan delta = when - now;
        // A zero delta counts as future, so the exact same instant reads "in under a minute".
        bool future = delta >= TimeSpan.Zero;
        TimeSpan abs = future ? delta : -delta;

        if (abs < TimeSpan.FromMinutes(1))
        {
            return future ? "in under a minute" : "just now";
        }

        string amount;
        if (abs < TimeSpan.FromHours(1))
        {
            amount = $"{(int)abs.TotalMinutes} min";
        }
        else if (abs < TimeSpan.FromDays(1))
        {
            // Hours are truncated and leftover minutes shown: 90 minutes gives "1 h 30 min".
            amount = abs.Minutes == 0 ? $"{(int)abs.TotalHours} h" : $"{(int)abs.TotalHours} h {abs.Minutes} min";
        }
        else
        {
            // Days are rounded rather than truncated, so 36 hours reads "2 days".
            int days = (int)Math.Round(abs.TotalDays);
            amount = days == 1 ? "1 day" : $"{days} days";
        }

        return future ? $"in {amount}" : $"{amount} ago";
    }

    /// <summary>An absolute clock time in the display zone: "Today 02:35", "Tomorrow 02:35", "Fri 14 Aug 02:35".</summary>
    public static string Clock(DateTimeOffset when, DateTimeOffset now, TimeZoneInfo zone)
    {
        DateTimeOffset w = TimeZoneInfo.ConvertTime(when, zone);
        DateTime today = TimeZoneInfo.ConvertTime(now, zone).Date;
        string time = w.ToString("HH:mm", CultureInfo.InvariantCulture);

        // Compares calendar dates in the zone, not elapsed time: 23:50 today to 00:10 reads
        // "Tomorrow 00:10".
        return (w.Date - today).Days switch
        {
            0 => $"Today {time}",
            1 => $"Tomorrow {time}",
            -1 => $"Yesterday {time}",
            _ => $"{w.ToString("ddd d MMM", CultureInfo.InvariantCulture)} {time}"
        };
    }

    /// <summary>A run's duration, short: "1.2 s", "42 s", "3m 12s", "1 h 5 min".</summary>
    public static string Duration(TimeSpan duration)
    {
        if (duration < TimeSpan.FromSeconds(10))
        {
            // Below 10 s one decimal is kept, e.g. 1.5 s gives "1.5 s".
            return duration.TotalSeconds.ToString("0.0", CultureInfo.InvariantCulture) + " s";
        }
        if (duration < TimeSpan.FromMinutes(1))
        {
            return $"{(int)duration.TotalSeconds} s";
        }
        if (duration < TimeSpan.FromHours(1))
        {
            // 192 seconds gives "3m 12s".
            return $"{(int)duration.TotalMinutes}m {duration.Seconds}s";
        }
        // Hours are not capped at a day: 26 h 5 min reads "26 h 5 min".
        return $"{(int)duration.TotalHours} h {duration.Minutes} min";
    }
}
