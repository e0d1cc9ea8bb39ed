/*
 * Draws an SVG area chart from a list of series, either overlaid or stacked, with an optional
 * grid, legend and hover tooltip. BuildRenderTree takes the visible series (those whose index is
 * not in the hidden set) and finds a value range from them. It then maps each point into a fixed
 * 600x300 viewBox through XPos and YPos. Hover state lives in _hoverIndex: transparent per-point
 * hit rectangles set it, and leaving the SVG or changing the legend clears it. The x labels come
 * from the first series, and every series is indexed by those point positions.
 */
using System.Globalization;
using System.Net;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telvonex.Axiom.Components.Charts;

public class AreaChart : ComponentBase
{
    /// <summary>
    /// The plot area starts at (50,10) and is 530x250 inside the viewBox. This leaves a left margin
    /// for y labels and room below for x labels, which sit at y = 10 + 250 + 36 = 296.
    /// </summary>
    private const int ViewWidth = 600;
    private const int ViewHeight = 300;
    private const double ChartLeft = 50;
    private const double ChartTop = 10;
    private const double ChartWidth = 530;
    private const double ChartHeight = 250;

    [Parameter, EditorRequired] public List<ChartSeries> Series { get; set; } = [];
    [Parameter] public bool ShowGrid { get; set; } = true;
    [Parameter] public bool Stacked { get; set; }
    [Parameter] public bool ShowLegend { get; set; }
    [Parameter] public string? Class { get; set; }

    /// <summary>
    /// Holds indices into Series, not into the visible list. After OnHiddenChanged it is the set
    /// instance handed back by the legend.
    /// </summary>
    private HashSet<int> _hidden = [];
    /// <summary>
    /// Null when no point is hovered; otherwise a point position shared by every series.
    /// </summary>
    private int? _hoverIndex;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // A null or empty Series renders nothing at all.
        if (Series is { Count: > 0 })
        {
            // Labels come from the first series even when it is hidden, and pointCount drives
            // every loop below. Each series must therefore have at least pointCount points.
            var labels = Series[0].Points.Select(p => p.Label).ToList();
            var pointCount = labels.Count;

            // Keeps each series' original index so colours and legend indices stay stable when
            // earlier series are hidden.
            var visibleSeries = Series
                .Select((s, i) => (s, i))
                .Where(t => !_hidden.Contains(t.i))
                .ToList();

            // Compute stacked totals per point for tooltip
            var stackedTotals = new decimal[pointCount];
            List<decimal> allValues = [];

            // When stacked, the axis range comes from the per-point sums of the visible series.
            // For example, values 3 and 5 at one point give a total of 8.
            if (Stacked)
            {
                for (var pi = 0; pi < pointCount; pi++)
                {
                    stackedTotals[pi] = visibleSeries.Sum(v => v.s.Points[pi].Value);
                    allValues.Add(stackedTotals[pi]);
                }
            }

            // When overlaid, the range comes from every individual visible value instead.
            allValues = Stacked
                ? allValues
                : visibleSeries.SelectMany(t => t.s.Points.Select(p => p.Value)).ToList();
            // With every series hidden there are no values, so the axis falls back to 0..1.
            var max = allValues.Count > 0 ? allValues.Max() : 1;
            // The minimum is kept at or below zero, so the baseline always includes 0 and negative
            // values extend it downward. For example, values 20..80 give minVal 0 and range 80.
            var minVal = Stacked ? 0 : (allValues.Count > 0 ? allValues.Min() : 0);
            if (minVal > 0)
            {
                minVal = 0;
            }
            // Guards the division in YPos. When all values are zero, max equals minVal and range
            // becomes 1.
            var range = max == minVal ? 1 : max - minVal;

            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "relative w-full h-full flex flex-col " + Class);
            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", "relative flex-1 min-h-0");
            __builder.OpenElement(4, "svg");
            __builder.AddAttribute(5, "width", "100%");
            __builder.AddAttribute(6, "height", "100%");
            __builder.AddAttribute(7, "viewBox", $"0 0 {ViewWidth} {ViewHeight}");
            __builder.AddAttribute(8, "preserveAspectRatio", "xMidYMid meet");
            __builder.AddAttribute(9, "class", "block");
            // Leaving the SVG removes the guide line and the tooltip.
            __builder.AddAttribute(10, "onmouseleave", EventCallback.Factory.Create<MouseEventArgs>(this, ClearHover));

            if (ShowGrid)
            {
                // Draws five gridlines at y = 10, 72.5, 135, 197.5 and 260. Their labels run from
                // max down to minVal; with max 80 and minVal 0 they read 80, 60, 40, 20, 0.
                for (var g = 0; g <= 4; g++)
                {
                    var y = ChartTop + ChartHeight * g / 4;
                    __builder.OpenElement(11, "line");
                    __builder.AddAttribute(12, "x1", F(ChartLeft));
                    __builder.AddAttribute(13, "y1", F(y));
                    __builder.AddAttribute(14, "x2", F(ChartLeft + ChartWidth));
                    __builder.AddAttribute(15, "y2", F(y));
                    __builder.AddAttribute(16, "stroke", "var(--color-border-muted)");
                    __builder.AddAttribute(17, "stroke-width", "0.5");
                    __builder.CloseElement();
                    // Each label is right-aligned 6 units left of the plot and nudged 3 units down
                    // to centre it on its line.
                    __builder.AddMarkupContent(18,
                        $"<text x=\"{F(ChartLeft - 6)}\" y=\"{F(y + 3)}\" text-anchor=\"end\" class=\"text-[10px] fill-text-faint\">{FormatValue(max - (max - minVal) * g / 4)}</text>");
                }
            }

            // The dashed guide is emitted before the areas, so the later shapes paint over it.
            if (_hoverIndex is { } idx && pointCount > 0)
            {
                var cx = XPos(idx, pointCount);
                __builder.OpenElement(19, "line");
                __builder.AddAttribute(20, "x1", F(cx));
                __builder.AddAttribute(21, "y1", F(ChartTop));
                __builder.AddAttribute(22, "x2", F(cx));
                __builder.AddAttribute(23, "y2", F(ChartTop + ChartHeight));
                __builder.AddAttribute(24, "stroke", "var(--color-border)");
                __builder.AddAttribute(25, "stroke-width", "0.8");
                __builder.AddAttribute(26, "stroke-dasharray", "3 3");
                __builder.AddAttribute(27, "class", "pointer-events-none");
                __builder.CloseElement();
            }

            // Running top of the stack at each point across visible series, in order; the first
            // series rests on 0.
            var prevTops = new decimal[pointCount];
            foreach (var (s, origIdx) in visibleSeries)
            {
                var color = ChartPalette.GetSeriesColor(s, origIdx);
                var pts = s.Points;

                if (Stacked)
                {
                    // Stacked area: this series' top = prevTop + value, bottom = prevTop
                    var tops = new (double x, double y)[pointCount];
                    // The band polygon walks the tops left to right, then the bottoms right to
                    // left, which closes the shape.
                    var bottoms = new (double x, double y)[pointCount];
                    for (var pi = 0; pi < pointCount; pi++)
                    {
                        var prev = prevTops[pi];
                        var newTop = prev + pts[pi].Value;
                        prevTops[pi] = newTop;
                        // For example, prev 3 and value 5 make this series span 3..8 at that
                        // point, and the next series starts from 8.
                        tops[pi] = (XPos(pi, pointCount), YPos(newTop, minVal, range));
                        bottoms[pi] = (XPos(pi, pointCount), YPos(prev, minVal, range));
                    }

                    var topStr = string.Join(" ", tops.Select(p => F(p.x) + "," + F(p.y)));
                    // Reversing the bottoms makes the point list continue from the last top back
                    // along the lower edge.
                    var botStr = string.Join(" ", bottoms.AsEnumerable().Reverse().Select(p => F(p.x) + "," + F(p.y)));
                    var areaDef = topStr + " " + botStr;

                    __builder.OpenElement(28, "polygon");
                    __builder.AddAttribute(29, "points", areaDef);
                    __builder.AddAttribute(30, "fill", color);
                    __builder.AddAttribute(31, "opacity", "0.4");
                    __builder.AddAttribute(32, "class", "pointer-events-none");
                    __builder.CloseElement();
                    __builder.OpenElement(33, "polyline");
                    __builder.AddAttribute(34, "points", topStr);
                    __builder.AddAttribute(35, "fill", "none");
                    __builder.AddAttribute(36, "stroke", color);
                    __builder.AddAttribute(37, "stroke-width", "2");
                    __builder.AddAttribute(38, "stroke-linecap", "round");
                    __builder.AddAttribute(39, "stroke-linejoin", "round");
                    __builder.AddAttribute(40, "class", "pointer-events-none");
                    __builder.CloseElement();
                }
                else
                {
                    // Overlaid area
                    var coords = pts.Select((p, i) => new { x = XPos(i, pointCount),
                        y = YPos(p.Value, minVal, range) }).ToArray();
                    var lineStr = string.Join(" ", coords.Select(p => F(p.x) + "," + F(p.y)));
                    // Each overlaid area closes down to the minVal baseline at y 260, going from
                    // the last point's x back to the first point's x.
                    var bottomY = YPos(minVal, minVal, range);
                    var areaDef = lineStr + " " + F(XPos(pointCount - 1, pointCount)) + "," + F(bottomY) + " " +
                                  F(XPos(0, pointCount)) + "," + F(bottomY);

                    __builder.OpenElement(41, "polygon");
                    __builder.AddAttribute(42, "points", areaDef);
                    __builder.AddAttribute(43, "fill", color);
                    __builder.AddAttribute(44, "opacity", "0.4");
                    __builder.AddAttribute(45, "class", "pointer-events-none");
                    __builder.CloseElement();
                    __builder.OpenElement(46, "polyline");
                    __builder.AddAttribute(47, "points", lineStr);
                    __builder.AddAttribute(48, "fill", "none");
                    __builder.AddAttribute(49, "stroke", color);
                    __builder.AddAttribute(50, "stroke-width", "2");
                    __builder.AddAttribute(51, "stroke-linecap", "round");
                    __builder.AddAttribute(52, "stroke-linejoin", "round");
                    __builder.AddAttribute(53, "class", "pointer-events-none");
                    __builder.CloseElement();
                }
            }

            for (var i = 0; i < pointCount; i++)
            {
                // Labels are inserted as raw markup, so the label text is HTML-encoded here.
                __builder.AddMarkupContent(54,
                    $"<text x=\"{F(XPos(i, pointCount))}\" y=\"{F(ChartTop + ChartHeight + 36)}\" text-anchor=\"middle\" class=\"text-[10px] fill-text-muted\">{WebUtility.HtmlEncode(labels[i])}</text>");
            }

            // Each hit rectangle is one point spacing wide and centred on its point, so neighbours
            // meet at the midpoints. With 5 points the spacing is 132.5, and rectangle 0 spans x =
            // -16.25..116.25. A single point gets the full plot width.
            for (var i = 0; i < pointCount; i++)
            {
                // Copies the loop variable, because the for-loop variable is shared across
                // iterations and the lambda would otherwise see its final value.
                var hitIdx = i;
                var hitW = pointCount > 1 ? ChartWidth / (pointCount - 1) : ChartWidth;
                var hitX = XPos(hitIdx, pointCount) - hitW / 2;
                __builder.OpenElement(55, "rect");
                __builder.AddAttribute(56, "x", F(hitX));
                __builder.AddAttribute(57, "y", F(ChartTop));
                __builder.AddAttribute(58, "width", F(hitW));
                __builder.AddAttribute(59, "height", F(ChartHeight));
                __builder.AddAttribute(60, "fill", "transparent");
                __builder.AddAttribute(61, "class", "cursor-crosshair");
                __builder.AddAttribute(62, "onmouseenter", EventCallback.Factory.Create<MouseEventArgs>(this, () => SetHover(hitIdx)));
                __builder.CloseElement();
            }

            // Re-checks ti against pointCount because _hoverIndex can outlive a change to Series.
            if (_hoverIndex is { } ti && ti < pointCount && visibleSeries.Count > 0)
            {
                var cx = XPos(ti, pointCount);
                // Anchors the tooltip above the highest point. When stacked this is the total;
                // otherwise it is the smallest y among the visible values, since SVG y grows
                // downward.
                var topY = Stacked ? YPos(stackedTotals[ti], minVal, range)
                    : visibleSeries.Min(v => YPos(v.s.Points[ti].Value, minVal, range));
                var entryCount = visibleSeries.Count + (Stacked ? 1 : 0);
                var tw = 160.0;
                // The height is 20 plus 14 per row, and stacking adds a Total row. For example,
                // three stacked series give 20 + 4 × 14 = 76.
                var th = 20.0 + entryCount * 14;
                // Keeps the 160-wide box inside the viewBox, with x between 2 and 438. The box
                // sits 10 units above the anchor's top edge, and never above y 2.
                var tx = Math.Clamp(cx - tw / 2, 2, ViewWidth - tw - 2);
                var ty = Math.Max(2, topY - th - ChartTop);

                // A foreignObject lets the tooltip use HTML layout inside the SVG. The XHTML
                // namespace on the div is what makes its content render as HTML.
                __builder.OpenElement(63, "foreignObject");
                __builder.AddAttribute(64, "x", F(tx));
                __builder.AddAttribute(65, "y", F(ty));
                __builder.AddAttribute(66, "width", F(tw));
                __builder.AddAttribute(67, "height", F(th));
                __builder.AddAttribute(68, "style", "overflow:visible; pointer-events:none;");
                __builder.OpenElement(69, "div");
                __builder.AddAttribute(70, "xmlns", "http://www.w3.org/1999/xhtml");
                __builder.AddAttribute(71, "class", "rounded-md border border-border bg-surface-raised shadow-lg px-2 py-1.5 text-[10px]");
                __builder.OpenElement(72, "p");
                __builder.AddAttribute(73, "class", "font-semibold text-text mb-1 truncate");
                // AddContent encodes text, unlike the raw markup used for the axis labels.
                __builder.AddContent(74, labels[ti]);
                __builder.CloseElement();
                __builder.OpenElement(75, "div");
                __builder.AddAttribute(76, "class", "flex flex-col gap-0.5");
                foreach (var (s, origIdx) in visibleSeries)
                {
                    var color = ChartPalette.GetSeriesColor(s, origIdx);
                    var val = s.Points[ti].Value;
                    __builder.OpenElement(77, "div");
                    __builder.AddAttribute(78, "class", "flex items-center gap-1.5");
                    __builder.OpenElement(79, "span");
                    __builder.AddAttribute(80, "class", "w-2 h-2 rounded-sm shrink-0");
                    __builder.AddAttribute(81, "style", "background-color:" + color);
                    __builder.CloseElement();
                    __builder.OpenElement(82, "span");
                    __builder.AddAttribute(83, "class", "text-text-muted truncate");
                    __builder.AddContent(84, s.Name);
                    __builder.CloseElement();
                    __builder.OpenElement(85, "span");
                    __builder.AddAttribute(86, "class", "ml-auto font-semibold text-text tabular-nums");
                    __builder.AddContent(87, FormatValue(val));
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                // The Total row shows the same per-point sum that positioned the tooltip.
                if (Stacked)
                {
                    __builder.OpenElement(88, "div");
                    __builder.AddAttribute(89, "class", "flex items-center gap-1.5 pt-0.5 mt-0.5 border-t border-border-muted");
                    __builder.AddMarkupContent(90, "<span class=\"w-2 h-2 shrink-0\"></span>");
                    __builder.AddMarkupContent(91, "<span class=\"text-text-muted\">Total</span>");
                    __builder.OpenElement(92, "span");
                    __builder.AddAttribute(93, "class", "ml-auto font-semibold text-text tabular-nums");
                    __builder.AddContent(94, FormatValue(stackedTotals[ti]));
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                // Closes the row list, the tooltip div and the foreignObject, in that order.
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }

            // Closes the svg and then its flex-1 wrapper.
            __builder.CloseElement();
            __builder.CloseElement();

            if (ShowLegend)
            {
                __builder.OpenElement(95, "div");
                __builder.AddAttribute(96, "class", "pt-3 px-1");
                // The legend receives all series and the current hidden set, and reports a new set
                // back through OnHiddenChanged.
                __builder.OpenComponent<ChartLegend>(97);
                __builder.AddComponentParameter(98, "Series", Series);
                __builder.AddComponentParameter(99, "HiddenIndices", _hidden);
                __builder.AddComponentParameter(100, "HiddenIndicesChanged",
                    EventCallback.Factory.Create<HashSet<int>>(this, OnHiddenChanged));
                __builder.CloseComponent();
                __builder.CloseElement();
            }

            __builder.CloseElement();
        }
    }

    private void SetHover(int index)
    {
        if (_hoverIndex == index) return;
        _hoverIndex = index;
    }

    private void ClearHover()
    {
        if (_hoverIndex is null) return;
        _hoverIndex = null;
    }

    /// <summary>
    /// Hover is reset because the tooltip rows and the anchor height depend on which series are
    /// visible.
    /// </summary>
    private void OnHiddenChanged(HashSet<int> hidden)
    {
        _hidden = hidden;
        _hoverIndex = null;
    }

    /// <summary>
    /// Spreads points evenly from x 50 to x 580. For example, index 2 of 5 gives 50 + 530 × 2 / 4 =
    /// 315; a lone point is centred at 315.
    /// </summary>
    private double XPos(int index, int total)
        => ChartLeft + (total > 1 ? ChartWidth * index / (total - 1) : ChartWidth / 2);

    /// <summary>
    /// Linearly maps min to y 260 and min + range to y 10. For example, value 20 with min 0 and
    /// range 80 gives 10 + 250 - 0.25 × 250 = 197.5.
    /// </summary>
    private double YPos(decimal value, decimal min, decimal range)
        => ChartTop + ChartHeight - (double)((value - min) / range) * ChartHeight;

    /// <summary>
    /// Uses one decimal and the invariant culture so SVG coordinates always use a period as the
    /// decimal separator, whatever the locale.
    /// </summary>
    private static string F(double v) => v.ToString("F1", CultureInfo.InvariantCulture);

    /// <summary>
    /// Values of 1000 and above show in thousands with one decimal, so 1500 becomes "1.5k". Smaller
    /// values, including all negatives, are rounded to whole numbers, so 42.4 becomes "42" and
    /// -2500 becomes "-2500".
    /// </summary>
    private static string FormatValue(decimal v)
        => v >= 1000 ? $"{v / 1000:F1}k" : v.ToString("F0");
}
