/*
 * Draws a list of numbers as a small line chart in inline SVG, optionally with a label in front
 * and, after it, the last value and its percent change from the first value. Min, Max and Range
 * map values onto a fixed 200 by 60 viewBox through X and Y. The resulting point strings feed both
 * the polyline and the optional filled polygon. Hover state lives in _hoverIndex: transparent
 * strips over each point set it on mouse enter, leaving the wrapper clears it, and each render
 * draws a guide line, dot and tooltip for the stored index.
 */
using Telvonex.Axiom.Components.Primitives;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Globalization;

namespace Telvonex.Axiom.Components.Charts;

/// <summary>
/// Mini line chart — inline SVG, no JS.
/// </summary>
public class Sparkline : ComponentBase
{
    [Parameter] public List<decimal>? Values { get; set; }
    [Parameter] public string? Label { get; set; }
    [Parameter] public bool ShowMinMax { get; set; }
    [Parameter] public bool ShowArea { get; set; }
    [Parameter] public bool ShowCurrent { get; set; }
    [Parameter] public bool ShowDelta { get; set; }
    /// <summary>
    /// When false no hit strips are rendered, so _hoverIndex is never set and no hover marker or
    /// tooltip appears.
    /// </summary>
    [Parameter] public bool ShowHover { get; set; } = true;
    [Parameter] public string? Color { get; set; }
    [Parameter] public int? Height { get; set; }
    [Parameter] public string? Class { get; set; }

    /// <summary>
    /// Index into Values of the point under the pointer, or null when none; only BuildRenderTree
    /// reads it.
    /// </summary>
    private int? _hoverIndex;

    private void SetHover(int index)
    {
        if (_hoverIndex == index) return;
        _hoverIndex = index;
    }

    private void ClearHover() => _hoverIndex = null;

    /// <summary>
    /// A fixed pixel Height sizes the plot area; without one it fills its parent's height with a
    /// 2rem floor.
    /// </summary>
    private string ContainerStyle =>
        Height.HasValue ? $"height:{Height.Value}px;" : "min-height:2rem;height:100%;";

    // viewBox: width × height
    private const int ViewWidth = 200;
    private const int ViewHeight = 60;
    /// <summary>
    /// Insets points from every edge of the viewBox, so x runs from 4 to 196 and y from 4 to 56.
    /// </summary>
    private const double Padding = 4;

    /// <summary>
    /// Min and Max fall back to 0 and 1 for a null list; both are recomputed from Values on every
    /// access.
    /// </summary>
    private decimal Min => Values?.Min() ?? 0;
    private decimal Max => Values?.Max() ?? 1;
    /// <summary>
    /// When all values are equal, Range becomes 1, so every normalized value is 0 and the flat line
    /// sits at the bottom (y = 56).
    /// </summary>
    private decimal Range => Max == Min ? 1 : Max - Min;

    /// <summary>
    /// Points are spread evenly across the padded width: with 5 values, index 2 gives 4 + 192 * 2 /
    /// 4 = 100.
    /// </summary>
    private double X(int index) =>
        Values is null || Values.Count < 2 ? 0 : Padding + (ViewWidth - Padding * 2) * index / (Values.Count - 1);

    private double Y(decimal value)
    {
        // Normalizes to 0..1 and flips it, because SVG y grows downward: with Min 10, Max 20,
        // value 15 gives 0.5 and y = 4 + 52 * 0.5 = 30.
        var normalized = (double)(value - Min) / (double)Range;
        return Padding + (ViewHeight - Padding * 2) * (1 - normalized);
    }

    /// <summary>
    /// Produces space-separated "x,y" pairs, the form the SVG points attribute takes.
    /// </summary>
    private string PointsString =>
        Values is null ? "" :
        string.Join(" ", Values.Select((v, i) => $"{F(X(i))},{F(Y(v))}"));

    /// <summary>
    /// Appends the last and first x at y = 60 so the polygon closes down to the bottom edge of the
    /// viewBox and fills the area under the line.
    /// </summary>
    private string AreaPointsString =>
        Values is null || Values.Count < 2 ? "" :
        $"{PointsString} {F(X(Values.Count - 1))},{ViewHeight} {F(X(0))},{ViewHeight}";

    /// <summary>
    /// Invariant culture keeps a dot as decimal separator whatever the server culture, which SVG
    /// number syntax needs.
    /// </summary>
    private static string F(double v) => v.ToString("F1", CultureInfo.InvariantCulture);

    /// <summary>
    /// Values of 1000 or more are shown in thousands with one decimal, so 1500 becomes "1.5k" and
    /// 999 stays "999".
    /// </summary>
    private static string FormatValue(decimal v) =>
        v >= 1000 ? $"{v / 1000:F1}k" : v.ToString("F0");

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        // With fewer than two points there is no line to draw, so nothing at all is rendered, not
        // even the label.
        if (Values is null || Values.Count < 2) return;

        var first = Values[0];
        var last = Values[Values.Count - 1];
        var delta = last - first;
        // Percent change from first to last: 50 to 60 gives 20; a first value of 0 yields 0 to
        // avoid dividing by zero.
        var deltaPct = first != 0 ? (double)(delta / first) * 100 : 0;
        // A flat series counts as up.
        var isUp = delta >= 0;

        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "inline-flex items-center gap-3 w-full " + Class);
        // Hover is cleared only when the pointer leaves the whole row, so moving from one strip to
        // the next just replaces the index.
        b.AddAttribute(2, "onmouseleave", EventCallback.Factory.Create<MouseEventArgs>(this, ClearHover));

        if (!string.IsNullOrEmpty(Label))
        {
            b.OpenElement(3, "span");
            b.AddAttribute(4, "class", "text-xs text-text-muted shrink-0 w-24");
            b.AddContent(5, Label);
            b.CloseElement();
        }

        b.OpenElement(6, "div");
        b.AddAttribute(7, "class", "relative flex-1 min-w-0");
        b.AddAttribute(8, "style", ContainerStyle);

        b.OpenElement(9, "svg");
        b.AddAttribute(10, "width", "100%");
        b.AddAttribute(11, "height", "100%");
        b.AddAttribute(12, "viewBox", $"0 0 {ViewWidth} {ViewHeight}");
        // The viewBox stretches to the container in both directions; vector-effect on the line
        // keeps its stroke 1.5 px despite that stretching.
        b.AddAttribute(13, "preserveAspectRatio", "none");
        b.AddAttribute(14, "class", "block w-full h-full");

        // Area fill
        if (ShowArea)
        {
            b.OpenElement(15, "polygon");
            b.AddAttribute(16, "points", AreaPointsString);
            b.AddAttribute(17, "fill", Color ?? "var(--color-accent)");
            b.AddAttribute(18, "opacity", "0.12");
            b.AddAttribute(19, "class", "pointer-events-none");
            b.CloseElement();
        }

        // Line
        b.OpenElement(20, "polyline");
        b.AddAttribute(21, "fill", "none");
        b.AddAttribute(22, "stroke", Color ?? "var(--color-accent)");
        b.AddAttribute(23, "stroke-width", "1.5");
        b.AddAttribute(24, "stroke-linecap", "round");
        b.AddAttribute(25, "stroke-linejoin", "round");
        b.AddAttribute(26, "points", PointsString);
        b.AddAttribute(27, "class", "pointer-events-none");
        b.AddAttribute(28, "vector-effect", "non-scaling-stroke");
        b.CloseElement();

        // Min/max markers
        if (ShowMinMax)
        {
            // IndexOf returns the first occurrence, so with ties the earliest minimum and maximum
            // are marked.
            var minIdx = Values.IndexOf(Values.Min());
            var maxIdx = Values.IndexOf(Values.Max());

            b.OpenElement(29, "circle");
            b.AddAttribute(30, "cx", F(X(minIdx)));
            b.AddAttribute(31, "cy", F(Y(Values[minIdx])));
            b.AddAttribute(32, "r", "2.5");
            b.AddAttribute(33, "fill", "var(--color-danger)");
            b.AddAttribute(34, "class", "pointer-events-none");
            b.CloseElement();
            b.AddMarkupContent(35, "\r\n                    ");

            b.OpenElement(36, "circle");
            b.AddAttribute(37, "cx", F(X(maxIdx)));
            b.AddAttribute(38, "cy", F(Y(Values[maxIdx])));
            b.AddAttribute(39, "r", "2.5");
            b.AddAttribute(40, "fill", "var(--color-success)");
            b.AddAttribute(41, "class", "pointer-events-none");
            b.CloseElement();
        }

        // Hover marker
        var hoverVal = _hoverIndex < Values.Count ? _hoverIndex : null;
        // The hover index is only ever set from the strips for indices below Values.Count; if
        // Values shrinks between renders, an index past the end is ignored.
        if (hoverVal is int hi)
        {
            // The guide line spans the full viewBox height at the hovered point's x.
            b.OpenElement(42, "line");
            b.AddAttribute(43, "x1", F(X(hi)));
            b.AddAttribute(44, "y1", "0");
            b.AddAttribute(45, "x2", F(X(hi)));
            b.AddAttribute(46, "y2", ViewHeight);
            b.AddAttribute(47, "stroke", "var(--color-border)");
            b.AddAttribute(48, "stroke-width", "0.8");
            b.AddAttribute(49, "stroke-dasharray", "2 2");
            b.AddAttribute(50, "class", "pointer-events-none");
            b.AddAttribute(51, "vector-effect", "non-scaling-stroke");
            b.CloseElement();
            b.AddMarkupContent(52, "\r\n                    ");

            b.OpenElement(53, "circle");
            b.AddAttribute(54, "cx", F(X(hi)));
            b.AddAttribute(55, "cy", F(Y(Values[hi])));
            b.AddAttribute(56, "r", "3");
            b.AddAttribute(57, "fill", Color ?? "var(--color-accent)");
            b.AddAttribute(58, "stroke", "var(--color-surface-raised)");
            b.AddAttribute(59, "stroke-width", "1.5");
            b.AddAttribute(60, "class", "pointer-events-none");
            b.CloseElement();
        }

        // Hover hit targets (invisible full-height strips over each point)
        if (ShowHover)
        {
            // The same sequence numbers are reused each iteration, which Blazor's diff accepts for
            // elements produced in a loop.
            for (var i = 0; i < Values.Count; i++)
            {
                // The for variable is shared across iterations, so each lambda captures its own
                // copy instead.
                var idx = i;
                // Each strip is as wide as the gap between points, so with 5 values it is 200 / 4
                // = 50 wide and neighbouring strips meet halfway between points.
                var stripW = Values.Count > 1 ? (ViewWidth / (double)(Values.Count - 1)) : ViewWidth;
                b.OpenElement(61, "rect");
                // Centers the strip on its point; the first and last strips extend past the
                // viewBox edges.
                b.AddAttribute(62, "x", F(X(idx) - stripW / 2));
                b.AddAttribute(63, "y", "0");
                b.AddAttribute(64, "width", F(stripW));
                b.AddAttribute(65, "height", ViewHeight);
                b.AddAttribute(66, "fill", "transparent");
                b.AddAttribute(67, "class", "cursor-crosshair");
                b.AddAttribute(68, "onmouseenter", EventCallback.Factory.Create<MouseEventArgs>(this, () => SetHover(idx)));
                b.CloseElement();
            }
        }

        b.CloseElement(); // svg

        // Hover tooltip — pinned above the chart at the hovered point's x.
        // Rendered outside the SVG so HTML scaling doesn't blur the text.
        if (hoverVal is { } hIdx)
        {
            // Positions by index share of the width: index 2 of 5 gives 50 percent.
            var leftPct = Values.Count > 1
                ? (hIdx / (double)(Values.Count - 1) * 100)
                : 50;

            b.OpenElement(69, "div");
            b.AddAttribute(70, "class",
                "absolute pointer-events-none z-10 rounded-md border border-border " +
                "bg-surface-raised shadow-md px-2 py-1 text-[10px] whitespace-nowrap");
            // The translate centers the tooltip on that x and lifts it just above the top of the
            // plot area.
            b.AddAttribute(71, "style",
                $"left:{leftPct.ToString("F1", CultureInfo.InvariantCulture)}%; top:0; " +
                $"transform:translate(-50%, -110%);");

            b.OpenElement(72, "span");
            b.AddAttribute(73, "class", "font-semibold text-text tabular-nums");
            b.AddContent(74, FormatValue(Values[hIdx]));
            b.CloseElement();

            b.CloseElement();
        }

        b.CloseElement(); // plot div

        if (ShowCurrent)
        {
            // ShowDelta only has an effect inside this block, so it needs ShowCurrent as well.
            b.OpenElement(75, "div");
            b.AddAttribute(76, "class", "flex items-center gap-1.5 shrink-0");

            b.OpenElement(77, "span");
            b.AddAttribute(78, "class", "text-sm font-semibold text-text tabular-nums");
            b.AddContent(79, FormatValue(last));
            b.CloseElement();

            if (ShowDelta)
            {
                b.OpenElement(80, "span");
                b.AddAttribute(81, "class",
                    "inline-flex items-center gap-0.5 text-[10px] font-medium tabular-nums " +
                    (isUp ? "text-success" : "text-danger"));
                b.OpenComponent<Icon>(82);
                b.AddComponentParameter(83, "Name", isUp ? "trend-up" : "trend-down");
                b.AddComponentParameter(84, "Size", 10);
                b.CloseComponent();
                b.AddMarkupContent(85, "\r\n                        ");
                // The magnitude is printed unsigned; the icon and colour chosen from isUp carry
                // the direction.
                b.AddContent(86, Math.Abs(deltaPct).ToString("F1"));
                b.AddMarkupContent(87, "%\r\n                    ");
                b.CloseElement();
            }

            b.CloseElement();
        }

        b.CloseElement(); // wrapper
    }
}
