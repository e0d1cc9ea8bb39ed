namespace Telvonex.Axiom.Components.Charts;

/// <summary>A single data point in a chart.</summary>
/// <param name="Label">Category or time label (e.g. <c>"Mar"</c>).</param>
/// <param name="Value">Numeric value for the slice or point.</param>
public record ChartDataPoint(string Label, decimal Value);

/// <summary>A named series of points for multi-series charts.</summary>
/// <param name="Name">Legend name for the series.</param>
/// <param name="Points">Points composing the series.</param>
/// <param name="Color">Optional color (e.g. <c>"#3b82f6"</c>).</param>
public record ChartSeries(string Name, List<ChartDataPoint> Points, string? Color = null);
