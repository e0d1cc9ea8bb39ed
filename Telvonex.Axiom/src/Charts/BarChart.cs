/*
 * Renders a grouped bar chart as SVG through a hand-written render tree, with no JavaScript. Each
 * render computes a shared vertical scale from the visible series, then draws the gridlines, the
 * bars and category labels, the reference lines and a hover tooltip, and optionally appends a
 * legend. Two pieces of component state drive re-renders. The hovered bar is set by mouse-enter
 * and cleared by mouse-leave or a legend toggle. The set of hidden series indices is round-tripped
 * through the legend's change callback. Clicks are forwarded to the parent only when it has
 * attached a handler.
 */
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telvonex.Axiom.Components.Charts;

/// <summary>
/// SVG bar chart. Drawn with plain SVG elements — no JS interop, no charting
/// library. Each bar grows upward from the baseline on first paint via a CSS
/// keyframe.
/// </summary>
public class BarChart : ComponentBase
{
    /// <summary>
    /// The geometry is fixed in viewBox units, so the plot area works out to 530 wide (600 − 50 −
    /// 20) and 250 tall (300 − 10 − 40). That leaves room for value labels on the left and category
    /// labels below.
    /// </summary>
    private const int ViewWidth = 600;
    private const int ViewHeight = 300;
    private const double ChartLeft = 50;
    private const double ChartTop = 10;
    private const double ChartWidth = ViewWidth - ChartLeft - 20;
    private const double ChartHeight = ViewHeight - ChartTop - 40;

    /// <summary>Sort or filter upstream — the chart renders in the order given.</summary>
    [Parameter, EditorRequired] public List<ChartSeries> Series { get; set; } = new();

    /// <summary>Show horizontal gridlines.</summary>
    [Parameter] public bool ShowGrid { get; set; } = true;
    /// <summary>Show a legend under the chart.</summary>
    [Parameter] public bool ShowLegend { get; set; }
    /// <summary>Gap between adjacent bar groups in viewbox units.</summary>
    [Parameter] public double BarGap { get; set; } = 8;

    /// <summary>Horizontal dashed reference lines drawn over the chart.</summary>
    [Parameter] public List<ChartReferenceLine>? ReferenceLines { get; set; }

    /// <summary>Hover a bar to highlight it; click a bar to drill in.</summary>
    [Parameter] public EventCallback<ChartPointClickArgs> OnPointClick { get; set; }

    [Parameter] public string? Class { get; set; }

    /// <summary>
    /// Null means no bar is hovered. Otherwise it holds the group and series index of the bar under
    /// the pointer, and every other bar is drawn dimmed.
    /// </summary>
    private (int Group, int Series)? _hoverBar;
    /// <summary>
    /// Holds the indices into Series that the legend has switched off. This instance is replaced
    /// wholesale by the set the legend hands back, not mutated here.
    /// </summary>
    private HashSet<int> _hidden = new();

    private void SetHover(int groupIdx, int seriesIdx)
        => _hoverBar = (groupIdx, seriesIdx);

    private void ClearHover() => _hoverBar = null;

    /// <summary>
    /// The group index selects the point within the series' Points list. When no handler is
    /// attached it returns a completed task without touching Series.
    /// </summary>
    private Task OnBarClick(int groupIdx, int seriesIdx)
    {
        if (!OnPointClick.HasDelegate) return Task.CompletedTask;
        var s = Series[seriesIdx];
        var point = s.Points[groupIdx];
        return OnPointClick.InvokeAsync(new ChartPointClickArgs(
            s.Name, seriesIdx, point.Label, groupIdx, point.Value));
    }

    /// <summary>
    /// Receives the legend's toggle state and also clears the hover so a
    /// tooltip doesn't linger on a bar whose series just got hidden.
    /// </summary>
    private void OnHiddenChanged(HashSet<int> hidden)
    {
        _hidden = hidden;
        _hoverBar = null;
    }
    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // An empty or null Series renders nothing at all, not even the outer container.
        if (Series is null || Series.Count == 0) return;
        // Category labels and the group count come from the first series only. Every visible
        // series is then indexed by group, so each needs at least that many points.
        var categories = Series[0].Points.Select(p => p.Label).ToList();
        var groupCount = categories.Count;
        var seriesCount = Series.Count;
        // The scale uses only visible series. If every series is hidden or has no points,
        // DefaultIfEmpty makes the max 1.
        var max = Series.Where((_, i) => !_hidden.Contains(i)).SelectMany(s => s.Points).Select(p => p.Value).DefaultIfEmpty(1m).Max();
        // A max of zero or below is forced to 1, so the divisions by max below never divide by
        // zero.
        if (max <= 0) max = 1;
        // Example: 5 groups and 2 series with the default gap of 8 give groupWidth 106 and
        // barWidth (106 − 8) / 2 = 49.
        var groupWidth = ChartWidth / groupCount;
        var barWidth = (groupWidth - BarGap) / seriesCount;

        // Blazor diffs by these sequence numbers. Each call site keeps a fixed number, even inside
        // loops.
        __builder.OpenElement(0, "div");__builder.AddAttribute(1, "class", "relative w-full h-full flex flex-col " + Class);
        __builder.OpenElement(2, "div");
        __builder.AddAttribute(3, "class", "relative flex-1 min-h-0");
        __builder.OpenElement(4, "svg");
        __builder.AddAttribute(5, "width", "100%");
        __builder.AddAttribute(6, "height", "100%");
        __builder.AddAttribute(7, "viewBox", $"0 0 {ViewWidth} {ViewHeight}");
        __builder.AddAttribute(8, "preserveAspectRatio", "xMidYMid meet");
        __builder.AddAttribute(9, "class", "block");
        // Leaving the whole SVG clears the hover, so the tooltip and dimming go away.
        __builder.AddAttribute(10, "onmouseleave", EventCallback.Factory.Create<MouseEventArgs>(this, ClearHover));

        if (ShowGrid)
        {
            // Draws five lines, from the top of the plot (g = 0) down to the baseline (g = 4),
            // each a quarter of 250 apart.
            for (var g = 0; g <= 4; g++)
            {
                var y = ChartTop + ChartHeight * g / 4.0;
                __builder.OpenElement(11, "line");
                __builder.AddAttribute(12, "x1", F(ChartLeft));
                __builder.AddAttribute(13, "y1", F(y));
                __builder.AddAttribute(14, "x2", F(ChartLeft + ChartWidth));
                __builder.AddAttribute(15, "y2", F(y));
                __builder.AddAttribute(16, "stroke", "var(--color-border-muted)");
                __builder.AddAttribute(17, "stroke-width", "0.5");
                __builder.CloseElement();
                // The telvonex labels run from max at the top down to 0 at the baseline. Example: with
                // max 200 they read 200, 150, 100, 50, 0.
                __builder.AddContent(18, (MarkupString)$"<text x=\"{F(ChartLeft - 6)}\" y=\"{F(y + 3)}\" text-anchor=\"end\" class=\"text-[10px] fill-text-faint\">{FormatValue(max - max * g / 4m)}</text>");
            }
        }

        for (var c = 0; c < groupCount; c++)
        {
            // The loop counters are copied to locals so that each click and hover lambda captures
            // its own bar's indices rather than the shared loop variable.
            var groupIdx = c;
            for (var s = 0; s < seriesCount; s++)
            {
                var seriesIdx = s;
                // Hidden series are skipped here — the legend toggle
                // re-scales the bars to fill the freed vertical room,
                // so the chart doesn't go blank with one series off.
                if (_hidden.Contains(seriesIdx)) continue;
                var ser = Series![seriesIdx];
                var value = (double)(ser.Points[groupIdx].Value / max);
                var h = value * ChartHeight;
                // Positions use the series' original index, so a hidden series leaves its slot
                // empty. Example: group 1, series 1 gives x = 50 + 106 + 49 + 4 = 209.
                var x = ChartLeft + groupIdx * groupWidth + seriesIdx * barWidth + BarGap / 2;
                // SVG y grows downward, so the top of the bar is the baseline minus the height.
                // Example: value 100 with max 200 gives h = 125 and y = 10 + 250 − 125 = 135.
                var y = ChartTop + ChartHeight - h;
                var color = ChartPalette.GetSeriesColor(ser, seriesIdx);
                // This is true only while some bar is hovered and this bar is not that one.
                var isHoverDim = this._hoverBar is { } hb && (hb.Group != groupIdx || hb.Series != seriesIdx);
                __builder.OpenElement(19, "rect");
                __builder.AddAttribute(20, "x", F(x));
                __builder.AddAttribute(21, "y", F(y));
                // Shaving one unit leaves a hairline gap between neighbouring bars. The width is
                // kept at least 1, so very narrow bars stay visible.
                __builder.AddAttribute(22, "width", F(Math.Max(1, barWidth - 1)));
                __builder.AddAttribute(23, "height", F(h));
                __builder.AddAttribute(24, "rx", "2");
                __builder.AddAttribute(25, "fill", color);
                __builder.AddAttribute(26, "opacity", isHoverDim ? "0.3" : "1");
                __builder.AddAttribute(27, "class", "cursor-pointer transition-opacity duration-150");
                __builder.AddAttribute(28, "style", "transform-origin: bottom; animation: chart-grow 0.5s ease-out;");
                __builder.AddAttribute(29, "onmouseenter", EventCallback.Factory.Create<MouseEventArgs>(this, () => SetHover(groupIdx, seriesIdx)));
                __builder.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnBarClick(groupIdx, seriesIdx)));
                __builder.CloseElement();
            }
            // The label is centred under its group. It is HTML-encoded because it is emitted as
            // raw markup.
            __builder.AddContent(31, (MarkupString)$"<text x=\"{F(ChartLeft + groupIdx * groupWidth + groupWidth / 2)}\" y=\"{F(ViewHeight - 4)}\" text-anchor=\"middle\" class=\"text-[10px] fill-text-muted\">{System.Net.WebUtility.HtmlEncode(categories[groupIdx])}</text>");
        }

        if (ReferenceLines is { Count: > 0 })
        {
            foreach (var line in ReferenceLines)
            {
                // Lines whose value falls outside 0 to max are skipped, since they would land
                // outside the plot area.
                if (line.Value < 0 || line.Value > max) continue;
                var yLine = ChartTop + ChartHeight - (double)(line.Value / max) * ChartHeight;
                __builder.OpenElement(32, "line");
                __builder.AddAttribute(33, "x1", F(ChartLeft));
                __builder.AddAttribute(34, "y1", F(yLine));
                __builder.AddAttribute(35, "x2", F(ChartLeft + ChartWidth));
                __builder.AddAttribute(36, "y2", F(yLine));
                __builder.AddAttribute(37, "stroke", line.Color);
                __builder.AddAttribute(38, "stroke-width", "1.2");
                // When the line is solid, a null value leaves the stroke-dasharray attribute out.
                __builder.AddAttribute(39, "stroke-dasharray", line.Dashed ? "4 3" : null);
                __builder.AddAttribute(40, "class", "pointer-events-none");
                __builder.CloseElement();
                if (!string.IsNullOrEmpty(line.Label))
                {
                    __builder.AddContent(41, (MarkupString)$"<text x=\"{F(ChartLeft + ChartWidth - 4)}\" y=\"{F(yLine - 3)}\" text-anchor=\"end\" class=\"text-[9px] font-medium\" fill=\"{line.Color}\">{System.Net.WebUtility.HtmlEncode(line.Label)}</text>");
                }
            }
        }

        // The indices are checked before indexing, because the series or points may have changed
        // since the hover was recorded.
        if (_hoverBar is { } hover && hover.Series < seriesCount && hover.Group < groupCount && hover.Group < Series[hover.Series].Points.Count)
        {
            var (g, sI) = hover;
            var ser = Series[sI];
            var point = ser.Points[g];
            var color = ChartPalette.GetSeriesColor(ser, sI);
            // Tooltip floats just above the bar's top, centered on the
            // bar. foreignObject is used over SVG <text> so the popup
            // gets real CSS padding, rounded corners, and shadow.
            var h = (double)(point.Value / max) * ChartHeight;
            // This repeats the bar geometry from the drawing loop, so the tooltip lines up with
            // the hovered bar.
            var baseX = ChartLeft + g * groupWidth + sI * barWidth + BarGap / 2;
            var y = ChartTop + ChartHeight - h;
            var cx = baseX + (barWidth - 1) / 2;
            var tipW = 150.0;
            var tipH = 46.0;
            // The tooltip is kept within 2 units of both viewBox edges. Example: a bar centred at
            // x = 20 would put it at −55, and that is clamped to 2. The right limit is 600 − 150 −
            // 2 = 448.
            var tipX = Math.Clamp(cx - tipW / 2, 2, ViewWidth - tipW - 2);
            // The tooltip sits 8 units above the bar top. For tall bars it is pinned at y = 2
            // instead of leaving the top.
            var tipY = Math.Max(2, y - tipH - 8);

            __builder.OpenElement(42, "foreignObject");
            __builder.AddAttribute(43, "x", F(tipX));
            __builder.AddAttribute(44, "y", F(tipY));
            __builder.AddAttribute(45, "width", F(tipW));
            __builder.AddAttribute(46, "height", F(tipH));
            __builder.AddAttribute(47, "style", "overflow:visible; pointer-events:none;");
            __builder.OpenElement(48, "div");
            // The XHTML namespace makes the browser lay out this div as HTML inside the SVG
            // foreignObject.
            __builder.AddAttribute(49, "xmlns", "http://www.w3.org/1999/xhtml");
            __builder.AddAttribute(50, "class", "rounded-md border border-border bg-surface-raised shadow-lg px-2 py-1.5 text-[10px]");
            __builder.OpenElement(51, "p");
            __builder.AddAttribute(52, "class", "font-semibold text-text mb-0.5 truncate");
            __builder.AddContent(53, point.Label);
            __builder.CloseElement();
            __builder.OpenElement(55, "div");
            __builder.AddAttribute(56, "class", "flex items-center gap-1.5");
            __builder.OpenElement(57, "span");
            __builder.AddAttribute(58, "class", "w-2 h-2 rounded-sm shrink-0");
            __builder.AddAttribute(59, "style", "background-color:" + color);
            __builder.CloseElement();
            __builder.OpenElement(61, "span");
            __builder.AddAttribute(62, "class", "text-text-muted truncate");
            __builder.AddContent(63, ser.Name);
            __builder.CloseElement();
            __builder.OpenElement(65, "span");
            __builder.AddAttribute(66, "class", "ml-auto font-semibold text-text tabular-nums");
            __builder.AddContent(67, FormatValue(point.Value));
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
        // These close the svg and the flexible plot container. The legend then sits below them
        // inside the outer div.
        __builder.CloseElement();
        __builder.CloseElement();

        if (ShowLegend)
        {
            __builder.OpenElement(68, "div");
            __builder.AddAttribute(69, "class", "pt-3 px-1");
            __builder.OpenComponent<ChartLegend>(70);
            __builder.AddComponentParameter(71, "Series", Series);
            // The legend receives the current hidden set along with a callback. Toggling a series
            // calls OnHiddenChanged, which stores the new set and triggers a re-render with the
            // rescaled bars.
            __builder.AddComponentParameter(72, "HiddenIndices", _hidden);
            __builder.AddComponentParameter(73, "HiddenIndicesChanged", EventCallback.Factory.Create<HashSet<int>>(this, OnHiddenChanged));
            __builder.CloseComponent();
            __builder.CloseElement();
        }
        __builder.CloseElement();
    }
    /// <summary>
    /// Invariant-culture double → string for SVG attribute output. Without this,
    /// a French or German server locale produces values like "500,00" inside
    /// x=/y=/width= attributes and the SVG fails to parse.
    /// </summary>
    private static string F(double v) => v.ToString("F1", System.Globalization.CultureInfo.InvariantCulture);

    /// <summary>
    /// Values of 1000 and above are shown in thousands with one decimal, so 1500 becomes "1.5k".
    /// Smaller values are rounded to whole numbers, so 999.4 becomes "999".
    /// </summary>
    private static string FormatValue(decimal v) => v >= 1000 ? $"{v / 1000:F1}k" : v.ToString("F0");
}
