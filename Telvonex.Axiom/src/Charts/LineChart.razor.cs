/*
 * Draws an SVG line chart of several series on a shared set of x labels, and adds hover, click and
 * legend interaction. The render pass takes the x labels from the first series, leaves out the
 * series whose indices are in `_hidden`, and scales every y value between the min and max of the
 * visible values. Invisible rectangles, one per x index, set `_hoverIndex` and forward clicks; the
 * hover line, enlarged dots and tooltip are drawn from that index. When the legend is shown, it
 * reports a new hidden set, which replaces `_hidden` and clears the hover.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telvonex.Axiom.Components.Charts;

public class LineChart : ComponentBase
{
    /// <summary>
    /// The plot area spans x 50 to 580 and y 10 to 260 inside a 600 by 300 viewBox, which leaves a
    /// left margin for the value labels and a bottom strip for the x labels.
    /// </summary>
    private const int ViewWidth = 600, ViewHeight = 300;
    private const double ChartLeft = 50, ChartTop = 10, ChartWidth = 530, ChartHeight = 250;

    /// <summary>
    /// Only the first series decides how many x positions exist and what their labels are, and the
    /// other series are drawn against those positions.
    /// </summary>
    [Parameter, EditorRequired] public List<ChartSeries> Series { get; set; } = new();
    [Parameter] public bool ShowDots { get; set; } = true;
    [Parameter] public bool ShowGrid { get; set; } = true;
    [Parameter] public bool ShowArea { get; set; }
    [Parameter] public bool ShowLegend { get; set; }
    [Parameter] public List<ChartReferenceLine>? ReferenceLines { get; set; }
    [Parameter] public EventCallback<ChartPointClickArgs> OnPointClick { get; set; }
    [Parameter] public string? Class { get; set; }

    /// <summary>
    /// Indices into `Series` that are left out of scaling, drawing, the tooltip and click
    /// hit-testing; it is replaced whole by the legend callback.
    /// </summary>
    private HashSet<int> _hidden = [];
    /// <summary>
    /// The x index under the mouse, or null when the pointer is outside every hit region.
    /// </summary>
    private int? _hoverIndex;

    /// <summary>
    /// Only stores the new index; the re-render after the event comes from the EventCallback
    /// created on this component.
    /// </summary>
    private void SetHover(int index) { if (_hoverIndex == index) return; _hoverIndex = index; }
    private void ClearHover() { if (_hoverIndex is null) return; _hoverIndex = null; }

    private void OnHiddenChanged(HashSet<int> hidden)
    {
        _hidden = hidden;
        _hoverIndex = null; // reset hover so tooltip doesn't reappear for hidden series
    }

    /// <summary>
    /// Reports a click at one x index for the first series that is not hidden, so the caller gets a
    /// single callback per click even when several series are visible.
    /// </summary>
    private async Task OnPointClickInternal(int pointIdx)
    {
        if (!OnPointClick.HasDelegate) return;
        for (int i = 0; i < Series.Count; i++)
        {
            if (_hidden.Contains(i)) continue;
            var series = Series[i];
            var p = series.Points[pointIdx];
            // The index passed is the series' position in `Series`, not its position among visible
            // series.
            await OnPointClick.InvokeAsync(new ChartPointClickArgs(series.Name, i, p.Label, pointIdx, p.Value));
            break;
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // With no series there is nothing to scale or label, so the component renders no markup at
        // all.
        if (Series == null || Series.Count == 0) return;

        var labels = Series[0].Points.Select(p => p.Label).ToList();
        int pointCount = labels.Count;

        // Each series keeps its original index, so colours and click indices stay tied to its
        // place in `Series` when earlier series are hidden.
        var indexed = Series.Select((s, i) => (s, i)).Where(t => !_hidden.Contains(t.i)).ToList();

        var included = indexed.SelectMany(t => t.s.Points.Select(p => p.Value)).ToList();
        // When every series is hidden, no values remain, and the scale falls back to 0 to 1 so
        // that later division still has a non-zero range.
        decimal maxValue = included.Count > 0 ? included.Max() : 1;
        decimal minValue = included.Count > 0 ? included.Min() : 0;
        // If all visible values are equal, for example all 7, range becomes 1 and every point sits
        // at the bottom edge, y 260.
        decimal range = maxValue == minValue ? 1 : maxValue - minValue;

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
        __builder.AddAttribute(10, "onmouseleave", EventCallback.Factory.Create<MouseEventArgs>(this, ClearHover));

        if (ShowGrid)
        {
            // Five evenly spaced gridlines run from top to bottom; with max 100 and min 0 they
            // fall at y 10, 72.5, 135, 197.5 and 260 and read 100, 75, 50, 25 and 0.
            for (int i = 0; i <= 4; i++)
            {
                var yPos = ChartTop + ChartHeight * i / 4;
                var value = maxValue - (maxValue - minValue) * i / 4;
                __builder.OpenElement(11, "line");
                __builder.AddAttribute(12, "x1", F(ChartLeft));
                __builder.AddAttribute(13, "y1", F(yPos));
                __builder.AddAttribute(14, "x2", F(580));
                __builder.AddAttribute(15, "y2", F(yPos));
                __builder.AddAttribute(16, "stroke", "var(--color-border-muted)");
                __builder.AddAttribute(17, "stroke-width", "0.5");
                __builder.CloseElement();
                // Grid and telvonex labels are written as raw markup. Only the numeric text here comes
                // from FormatValue, while the x labels below are HTML-encoded.
                __builder.AddContent(18, new MarkupString($"<text x=\"{F(ChartLeft - 6)}\" y=\"{F(yPos + 3)}\" text-anchor=\"end\" class=\"text-[10px] fill-text-faint\">{FormatValue(value)}</text>"));
            }
        }

        // A dashed vertical guide marks the hovered x index and ignores pointer events, so the hit
        // rectangles below still receive the mouse.
        if (_hoverIndex is int hi && pointCount > 0)
        {
            var hx = XPos(hi, pointCount);
            __builder.OpenElement(19, "line");
            __builder.AddAttribute(20, "x1", F(hx));
            __builder.AddAttribute(21, "y1", F(ChartTop));
            __builder.AddAttribute(22, "x2", F(hx));
            __builder.AddAttribute(23, "y2", F(ChartTop + ChartHeight));
            __builder.AddAttribute(24, "stroke", "var(--color-border)");
            __builder.AddAttribute(25, "stroke-width", "0.8");
            __builder.AddAttribute(26, "stroke-dasharray", "3 3");
            __builder.AddAttribute(27, "class", "pointer-events-none");
            __builder.CloseElement();
        }

        foreach (var (series, seriesIdx) in indexed)
        {
            var color = ChartPalette.GetSeriesColor(series, seriesIdx);
            var points = series.Points;
            // Builds the SVG points string as space-separated "x,y" pairs, one per point of this
            // series, using the same XPos and YPos as the dots and tooltip.
            var polyline = string.Join(" ", points.Select((p, i) => $"{F(XPos(i, pointCount))},{F(YPos(p.Value, minValue, range))}"));

            if (ShowArea)
            {
                // The area polygon reuses the line's points, then closes them by going down to the
                // bottom edge at the last x and back along the bottom to the first x.
                var areaPath = $"{polyline} {F(XPos(pointCount - 1, pointCount))},{F(ChartTop + ChartHeight)} {F(XPos(0, pointCount))},{F(ChartTop + ChartHeight)}";
                __builder.OpenElement(28, "polygon");
                __builder.AddAttribute(29, "points", areaPath);
                __builder.AddAttribute(30, "fill", color);
                __builder.AddAttribute(31, "opacity", "0.08");
                __builder.AddAttribute(32, "class", "pointer-events-none");
                __builder.CloseElement();
            }
            __builder.OpenElement(33, "polyline");
            __builder.AddAttribute(34, "points", polyline);
            __builder.AddAttribute(35, "fill", "none");
            __builder.AddAttribute(36, "stroke", color);
            __builder.AddAttribute(37, "stroke-width", "2");
            __builder.AddAttribute(38, "stroke-linecap", "round");
            __builder.AddAttribute(39, "stroke-linejoin", "round");
            __builder.AddAttribute(40, "class", "pointer-events-none");
            __builder.CloseElement();
            if (ShowDots)
            {
                for (int pi = 0; pi < points.Count; pi++)
                {
                    // Dots at the hovered index are drawn with radius 5 instead of 3, across all
                    // visible series.
                    var isHovered = _hoverIndex == pi;
                    __builder.OpenElement(41, "circle");
                    __builder.AddAttribute(42, "cx", F(XPos(pi, pointCount)));
                    __builder.AddAttribute(43, "cy", F(YPos(points[pi].Value, minValue, range)));
                    __builder.AddAttribute(44, "r", isHovered ? "5" : "3");
                    __builder.AddAttribute(45, "fill", "var(--color-surface-raised)");
                    __builder.AddAttribute(46, "stroke", color);
                    __builder.AddAttribute(47, "stroke-width", "2");
                    __builder.AddAttribute(48, "class", "pointer-events-none transition-all");
                    __builder.CloseElement();
                }
            }
        }

        for (int i = 0; i < pointCount; i++)
        {
            // The x labels sit at y 296, below the plot bottom at 260 and inside the 300-high
            // viewBox.
            __builder.AddContent(49, new MarkupString($"<text x=\"{F(XPos(i, pointCount))}\" y=\"{F(296)}\" text-anchor=\"middle\" class=\"text-[10px] fill-text-muted\">{System.Net.WebUtility.HtmlEncode(labels[i])}</text>"));
        }

        if (ReferenceLines is { Count: > 0 })
        {
            foreach (var rl in ReferenceLines)
            {
                // Reference lines use the same scale as the data, so a value outside the visible
                // min to max maps outside y 10 to 260 and that line is skipped.
                var y = YPos(rl.Value, minValue, range);
                if (y < ChartTop || y > ChartTop + ChartHeight) continue;
                __builder.OpenElement(50, "line");
                __builder.AddAttribute(51, "x1", F(ChartLeft));
                __builder.AddAttribute(52, "y1", F(y));
                __builder.AddAttribute(53, "x2", F(ChartLeft + ChartWidth));
                __builder.AddAttribute(54, "y2", F(y));
                __builder.AddAttribute(55, "stroke", rl.Color);
                __builder.AddAttribute(56, "stroke-width", "1.2");
                // A null value leaves the dash attribute out, so non-dashed lines render solid.
                __builder.AddAttribute(57, "stroke-dasharray", rl.Dashed ? "4 3" : null);
                __builder.AddAttribute(58, "class", "pointer-events-none");
                __builder.CloseElement();
                if (!string.IsNullOrEmpty(rl.Label))
                {
                    __builder.AddContent(59, new MarkupString($"<text x=\"{F(ChartLeft + ChartWidth - 4)}\" y=\"{F(y - 3)}\" text-anchor=\"end\" class=\"text-[9px] font-medium\" fill=\"{rl.Color}\">{System.Net.WebUtility.HtmlEncode(rl.Label)}</text>"));
                }
            }
        }

        // Invisible per-index hit regions with tooltip + click
        for (int hitIdx = 0; hitIdx < pointCount; hitIdx++)
        {
            int capturedIdx = hitIdx;
            // Each region is one step wide and centred on its point, so neighbouring regions meet
            // halfway between points; with 5 points a step is 132.5, and region 0 starts at 50 -
            // 66.25 = -16.25.
            double stepWidth = pointCount > 1 ? ChartWidth / (pointCount - 1) : ChartWidth;
            double regionX = XPos(capturedIdx, pointCount) - stepWidth / 2;
            __builder.OpenElement(60, "rect");
            __builder.AddAttribute(61, "x", F(regionX));
            __builder.AddAttribute(62, "y", F(ChartTop));
            __builder.AddAttribute(63, "width", F(stepWidth));
            __builder.AddAttribute(64, "height", F(ChartHeight));
            __builder.AddAttribute(65, "fill", "transparent");
            __builder.AddAttribute(66, "class", "cursor-crosshair");
            // The loop variable is copied into `capturedIdx` so that each handler keeps its own
            // index.
            __builder.AddAttribute(67, "onmouseenter", EventCallback.Factory.Create<MouseEventArgs>(this, () => SetHover(capturedIdx)));
            __builder.AddAttribute(68, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnPointClickInternal(capturedIdx)));
            __builder.CloseElement();
        }

        // Tooltip — rendered after all other elements so it's always on top, uses foreignObject for HTML
        if (_hoverIndex is int ti && ti < pointCount)
        {
            // Min below needs at least one visible series, so the tooltip is skipped when all
            // series are hidden.
            if (indexed.Count > 0)
            {
                var tx = XPos(ti, pointCount);
                // The smallest y is the highest visible point at this index, and the tooltip is
                // placed above it.
                var minY = indexed.Min(v => YPos(v.s.Points[ti].Value, minValue, range));
                var rows = indexed.Count;
                var tooltipW = 160.0;
                // Height grows by 14 per visible series on top of 20 for the label row; 3 series
                // give 62.
                var tooltipH = 20 + rows * 14;
                // Centres the tooltip on the hover x and keeps it within 2 units of both viewBox
                // edges; with a width of 160, x is clamped to 2 through 438, so a hover x of 315
                // gives 235.
                var tipX = Math.Clamp(tx - tooltipW / 2, 2, ViewWidth - tooltipW - 2);
                // Lifts the tooltip above the highest point, minus the top offset, and keeps it at
                // least 2 units from the top.
                var tipY = Math.Max(2, minY - tooltipH - ChartTop);
                __builder.OpenElement(69, "foreignObject");
                __builder.AddAttribute(70, "x", F(tipX));
                __builder.AddAttribute(71, "y", F(tipY));
                __builder.AddAttribute(72, "width", F(tooltipW));
                __builder.AddAttribute(73, "height", F(tooltipH));
                __builder.AddAttribute(74, "style", "overflow:visible; pointer-events:none;");
                __builder.OpenElement(75, "div");
                __builder.AddAttribute(76, "xmlns", "http://www.w3.org/1999/xhtml");
                __builder.AddAttribute(77, "class", "rounded-md border border-border bg-surface-raised shadow-lg px-2 py-1.5 text-[10px]");
                __builder.OpenElement(78, "p");
                __builder.AddAttribute(79, "class", "font-semibold text-text mb-1 truncate");
                // AddContent HTML-encodes the label text, unlike the raw markup used for the SVG
                // text labels above.
                __builder.AddContent(80, labels[ti]);
                __builder.CloseElement();
                __builder.AddMarkupContent(81, "\r\n                            ");
                __builder.OpenElement(82, "div");
                __builder.AddAttribute(83, "class", "flex flex-col gap-0.5");
                foreach (var (s, i) in indexed)
                {
                    var col = ChartPalette.GetSeriesColor(s, i);
                    __builder.OpenElement(84, "div");
                    __builder.AddAttribute(85, "class", "flex items-center gap-1.5");
                    __builder.OpenElement(86, "span");
                    __builder.AddAttribute(87, "class", "w-2 h-2 rounded-sm shrink-0");
                    __builder.AddAttribute(88, "style", "background-color:" + col);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(89, "\r\n                                        ");
                    __builder.OpenElement(90, "span");
                    __builder.AddAttribute(91, "class", "text-text-muted truncate");
                    __builder.AddContent(92, s.Name);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(93, "\r\n                                        ");
                    __builder.OpenElement(94, "span");
                    __builder.AddAttribute(95, "class", "ml-auto font-semibold text-text tabular-nums");
                    __builder.AddContent(96, FormatValue(s.Points[ti].Value));
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
        }

        __builder.CloseElement();
        __builder.CloseElement();

        // The legend is the only shown source of changes to `_hidden`, so without it every series
        // stays visible.
        if (ShowLegend)
        {
            __builder.OpenElement(97, "div");
            __builder.AddAttribute(98, "class", "pt-3 px-1");
            __builder.OpenComponent<ChartLegend>(99);
            __builder.AddComponentParameter(100, "Series", Series);
            // The current hidden set goes down to the legend, and OnHiddenChanged takes back the
            // set it returns.
            __builder.AddComponentParameter(101, "HiddenIndices", _hidden);
            __builder.AddComponentParameter(102, "HiddenIndicesChanged", EventCallback.Factory.Create<HashSet<int>>(this, OnHiddenChanged));
            __builder.CloseComponent();
            __builder.CloseElement();
        }

        __builder.CloseElement();
    }

    /// <summary>
    /// Spreads the indices evenly across the plot width from its left edge; with 5 points, index 2
    /// maps to 50 + 530 * 2 / 4 = 315, and a single point sits at the centre, 315.
    /// </summary>
    private double XPos(int index, int total) => ChartLeft + (total > 1 ? (ChartWidth * index) / (total - 1) : ChartWidth / 2);
    /// <summary>
    /// The constant 260 is the plot's bottom edge, ChartTop + ChartHeight; with min 0 and range
    /// 100, a value of 25 gives 260 - 0.25 * 250 = 197.5, min maps to 260 and max maps to 10.
    /// </summary>
    private double YPos(decimal value, decimal min, decimal range) => 260 - (double)((value - min) / range) * ChartHeight;
    /// <summary>
    /// Invariant culture keeps the decimal separator a dot in SVG coordinates under any current
    /// culture.
    /// </summary>
    private static string F(double v) => v.ToString("F1", CultureInfo.InvariantCulture);

    /// <summary>
    /// Values of 1000 or more are shown in thousands with one decimal, so 1500 gives "1.5k";
    /// smaller values, including all negatives, are rounded to whole numbers using the current
    /// culture.
    /// </summary>
    private static string FormatValue(decimal v) => v >= 1000 ? $"{v / 1000:F1}k" : v.ToString("F0");
}
