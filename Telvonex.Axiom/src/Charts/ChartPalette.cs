/*
 * Maps a series position to a CSS color, using the series' own color first and otherwise cycling a
 * fixed list.
 */
namespace Telvonex.Axiom.Components.Charts;

public static class ChartPalette
{
    private static readonly string[] Colors =
    [
        "var(--color-accent)", "var(--color-success)", "var(--color-warning)",
        "var(--color-danger)", "var(--color-info)", "#8b5cf6", "#ec4899",
        "#14b8a6", "#f97316", "#6366f1"
    ];

    /// <summary>
    /// The index wraps modulo ten, so 12 gives entry 2 (warning); it must be non-negative.
    /// </summary>
    public static string GetColor(int index) => Colors[index % Colors.Length];

    public static string GetSeriesColor(ChartSeries series, int index) =>
        series.Color ?? GetColor(index);
}
