/*
 * Draws one stacked bar per label of the first series, with the series stacked bottom to top in
 * list order and scaled against the tallest visible stack. Series indices in _hidden, changed
 * through the legend's callback, are left out of the totals, the scale and the tooltip. Hovering a
 * bar stores its group in _hoveredGroup, which dims the other groups and draws an HTML tooltip
 * inside a foreignObject listing each visible series and the total; leaving the SVG clears it.
 * Every series is indexed by group position, so each needs at least as many points as the first.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Globalization;
using System.Net;

namespace Telvonex.Axiom.Components.Charts;

public class StackedBarChart : ComponentBase
{
    [Parameter, EditorRequired] public List<ChartSeries> Series { get; set; } = new();
    [Parameter] public bool ShowLegend { get; set; } = false;
    [Parameter] public bool ShowGrid { get; set; } = true;
    [Parameter] public string? Class { get; set; }

    private const int ViewWidth = 600;
    private const int ViewHeight = 300;
    private const double ChartLeft = 50, ChartTop = 10, ChartWidth = 530, ChartHeight = 250;

    private int? _hoveredGroup;
    /// <summary>
    /// Indices into Series, not into the visible list, so they stay valid as series are shown or
    /// hidden.
    /// </summary>
    private HashSet<int> _hidden = new();

    private void SetHover(int group) => _hoveredGroup = group;
    private void ClearHover() => _hoveredGroup = null;

    /// <summary>
    /// The legend hands back a new set; hover is reset because the tooltip rows and the bar heights
    /// both change.
    /// </summary>
    private void OnHiddenChanged(HashSet<int> hidden)
    {
        _hidden = hidden;
        _hoveredGroup = null;
    }

    private static string F(double v) => v.ToString("F1", CultureInfo.InvariantCulture);
    private static string FormatValue(decimal v) => v >= 1000 ? $"{v / 1000:F1}k" : v.ToString("F0");

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        // With no series, nothing renders, including the legend.
        if (Series is null || Series.Count == 0) return;

        // Group labels always come from the first series, even when that series is hidden.
        var labels = Series[0].Points.Select(p => p.Label).ToList();
        var groupCount = labels.Count;

        var visible = Series
            .Select((s, i) => (s, i))
            .Where(t => !_hidden.Contains(t.i))
            .ToList();

        var groupTotals = new decimal[groupCount];
        for (var i = 0; i < groupCount; i++)
        {
            // If every series is hidden, each total is 0.
            groupTotals[i] = visible.Sum(v => v.s.Points[i].Value);
        }

        // DefaultIfEmpty covers a first series with no points, and the check below replaces a zero
        // or negative maximum with 1 so the decimal divisions cannot divide by zero.
        var maxTotal = groupTotals.DefaultIfEmpty(1).Max();
        if (maxTotal <= 0) maxTotal = 1;

        // Each bar takes 62 percent of its slot: with 10 groups the slot is 53 wide and the bar
        // about 32.9, centered by the offset used below.
        var barWidth = ChartWidth / groupCount * 0.62;
        var groupStride = ChartWidth / groupCount;

        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "relative w-full h-full flex flex-col " + Class);

        b.OpenElement(2, "div");
        b.AddAttribute(3, "class", "relative flex-1 min-h-0");

        b.OpenElement(4, "svg");
        b.AddAttribute(5, "width", "100%");
        b.AddAttribute(6, "height", "100%");
        b.AddAttribute(7, "viewBox", $"0 0 {ViewWidth} {ViewHeight}");
        b.AddAttribute(8, "preserveAspectRatio", "xMidYMid meet");
        b.AddAttribute(9, "class", "block");
        b.AddAttribute(10, "onmouseleave",
            EventCallback.Factory.Create<MouseEventArgs>(this, ClearHover));

        // Grid
        if (ShowGrid)
        {
            for (var i = 0; i <= 4; i++)
            {
                // Five lines split the plot height into quarters, from the top at y = 10 to the
                // baseline at y = 260.
                var y = ChartTop + ChartHeight * i / 4;
                b.OpenElement(11, "line");
                b.AddAttribute(12, "x1", F(ChartLeft));
                b.AddAttribute(13, "y1", F(y));
                b.AddAttribute(14, "x2", F(ChartLeft + ChartWidth));
                b.AddAttribute(15, "y2", F(y));
                b.AddAttribute(16, "stroke", "var(--color-border-muted)");
                b.AddAttribute(17, "stroke-width", "0.5");
                b.CloseElement();

                // Labels run from the maximum down to zero: a maxTotal of 200 gives 200, 150, 100,
                // 50 and 0.
                var gridValue = maxTotal - maxTotal * i / 4;
                // Raw markup is used for the text element; its only inserted content is the
                // numeric label.
                b.AddMarkupContent(18,
                    $"<text x=\"{F(ChartLeft - 6)}\" y=\"{F(y + 3)}\" text-anchor=\"end\" " +
                    $"class=\"text-[10px] fill-text-faint\">{FormatValue(gridValue)}</text>");
            }
        }

        // Stacked bars per group
        for (var g = 0; g < groupCount; g++)
        {
            // Copied so each hover lambda captures its own group rather than the shared loop
            // variable.
            var groupIdx = g;
            var cx = ChartLeft + groupIdx * groupStride + (groupStride - barWidth) / 2;
            var cumBase = 0m;

            foreach (var (s, i) in visible)
            {
                var point = s.Points[groupIdx];
                // With maxTotal 200, a value of 30 on top of 50 already stacked gives height 0.15
                // * 250 = 37.5 and y = 260 - (80 / 200) * 250 = 160, so the segment sits directly
                // on the previous one, whose top is at 197.5.
                var h = (double)(point.Value / maxTotal) * ChartHeight;
                var y = (ChartTop + ChartHeight) - (double)((cumBase + point.Value) / maxTotal) * ChartHeight;
                // The color lookup gets the series' index in Series, not its position among
                // visible series.
                var color = ChartPalette.GetSeriesColor(s, i);

                var isHovered = _hoveredGroup == groupIdx;

                b.OpenElement(19, "rect");
                b.AddAttribute(20, "x", F(cx));
                b.AddAttribute(21, "y", F(y));
                b.AddAttribute(22, "width", F(barWidth));
                b.AddAttribute(23, "height", F(h));
                b.AddAttribute(24, "fill", color);
                // While any group is hovered, bars of the other groups fade to 0.3 opacity.
                b.AddAttribute(25, "opacity", _hoveredGroup.HasValue && !isHovered ? "0.3" : "1");
                b.AddAttribute(26, "class", "cursor-pointer transition-opacity duration-150");
                b.AddAttribute(27, "style", "animation: chart-grow 0.5s ease-out; transform-origin: bottom;");
                b.AddAttribute(28, "onmouseenter",
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => SetHover(groupIdx)));
                b.CloseElement();

                cumBase += point.Value;
            }

            // X-telvonex label
            b.AddMarkupContent(29,
                $"<text x=\"{F(ChartLeft + groupIdx * groupStride + groupStride / 2)}\" y=\"{F(ChartTop + ChartHeight + 36)}\" text-anchor=\"middle\" " +
                $"class=\"text-[10px] fill-text-muted\">{WebUtility.HtmlEncode(labels[groupIdx])}</text>");
        }

        // Hover tooltip
        var hoverVal = _hoveredGroup;
        // The bound check ignores a stored group that no longer exists after the data shrank.
        if (hoverVal is int hg && hg < groupCount)
        {
            var hCx = ChartLeft + hg * groupStride + (groupStride - barWidth) / 2;
            var hTotal = groupTotals[hg];
            // Top of the whole stack, used to place the tooltip above it.
            var hTopY = (ChartTop + ChartHeight) - (double)(hTotal / maxTotal) * ChartHeight;
            var hMidX = hCx + barWidth / 2;

            // Height: header + one row per visible series + total row + padding.
            // foreignObject hosts a real div so rounded corners / shadows render
            // properly.
            var rowCount = visible.Count + 1;
            var tipW = 170.0;
            // With three visible series there are four rows, so the tooltip is 20 + 4 * 14 = 76
            // tall.
            var tipH = 20 + rowCount * 14;
            // Keeps the 170-wide tooltip at least 2 units inside the left and right edges, so x
            // stays between 2 and 428.
            var tipX = Math.Clamp(hMidX - tipW / 2, 2, ViewWidth - tipW - 2);
            // Sits 8 units above the stack top, pushed down to y = 2 when the stack reaches the
            // top.
            var tipY = Math.Max(2, hTopY - tipH - 8);

            b.OpenElement(30, "foreignObject");
            b.AddAttribute(31, "x", F(tipX));
            b.AddAttribute(32, "y", F(tipY));
            b.AddAttribute(33, "width", F(tipW));
            b.AddAttribute(34, "height", F(tipH));
            b.AddAttribute(35, "style", "overflow:visible; pointer-events:none;");

            b.OpenElement(36, "div");
            // The XHTML namespace makes the browser lay out this content as HTML inside the SVG.
            b.AddAttribute(37, "xmlns", "http://www.w3.org/1999/xhtml");
            b.AddAttribute(38, "class",
                "rounded-md border border-border bg-surface-raised shadow-lg px-2 py-1.5 text-[10px]");

            b.OpenElement(39, "p");
            b.AddAttribute(40, "class", "font-semibold text-text mb-1 truncate");
            b.AddContent(41, labels[hg]);
            b.CloseElement();
            b.AddMarkupContent(42, "\r\n                            ");

            b.OpenElement(43, "div");
            b.AddAttribute(44, "class", "flex flex-col gap-0.5");

            foreach (var (s, i) in visible)
            {
                var color = ChartPalette.GetSeriesColor(s, i);

                b.OpenElement(45, "div");
                b.AddAttribute(46, "class", "flex items-center gap-1.5");

                b.OpenElement(47, "span");
                b.AddAttribute(48, "class", "w-2 h-2 rounded-sm shrink-0");
                b.AddAttribute(49, "style", "background-color:" + color);
                b.CloseElement();
                b.AddMarkupContent(50, "\r\n                                        ");

                b.OpenElement(51, "span");
                b.AddAttribute(52, "class", "text-text-muted truncate");
                b.AddContent(53, s.Name);
                b.CloseElement();
                b.AddMarkupContent(54, "\r\n                                        ");

                b.OpenElement(55, "span");
                b.AddAttribute(56, "class", "ml-auto font-semibold text-text tabular-nums");
                b.AddContent(57, FormatValue(s.Points[hg].Value));
                b.CloseElement();

                b.CloseElement();
            }

            // Total row (separated by a subtle divider)
            b.OpenElement(58, "div");
            b.AddAttribute(59, "class",
                "flex items-center gap-1.5 pt-0.5 mt-0.5 border-t border-border-muted");
            b.AddMarkupContent(60,
                "<span class=\"w-2 h-2 shrink-0\"></span>\r\n" +
                "                                    ");
            b.AddMarkupContent(61,
                "<span class=\"text-text-muted font-medium\">Total</span>\r\n" +
                "                                    ");
            b.OpenElement(62, "span");
            b.AddAttribute(63, "class", "ml-auto font-semibold text-text tabular-nums");
            b.AddContent(64, FormatValue(hTotal));
            b.CloseElement();
            b.CloseElement();

            // These three close the row list, the XHTML div and the foreignObject, in that order.
            b.CloseElement();
            b.CloseElement();
            b.CloseElement();
        }

        b.CloseElement(); // svg
        b.CloseElement(); // relative flex-1 min-h-0

        if (ShowLegend)
        {
            b.OpenElement(65, "div");
            b.AddAttribute(66, "class", "pt-3 px-1");
            b.OpenComponent<ChartLegend>(67);
            // The legend receives the same hidden set and reports changes through OnHiddenChanged,
            // which triggers a re-render with the new visible series.
            b.AddComponentParameter(68, nameof(ChartLegend.Series), Series);
            b.AddComponentParameter(69, nameof(ChartLegend.HiddenIndices), _hidden);
            b.AddComponentParameter(70, nameof(ChartLegend.HiddenIndicesChanged), EventCallback.Factory.Create<HashSet<int>>(this, OnHiddenChanged));
            b.CloseComponent();
            b.CloseElement();
        }

        b.CloseElement(); // wrapper
    }
}
