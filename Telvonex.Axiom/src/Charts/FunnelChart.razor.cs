/*
 * Renders a list of stage values as a vertical SVG funnel of stacked trapezoids, each as wide at
 * its top as its value relative to the largest and as wide at its bottom as the next stage. White
 * labels show each stage's name, value and percent of the first stage, and a right-margin figure
 * shows the drop-off between stages. BuildRenderTree recomputes all geometry on every render. The
 * only state kept between renders is the hovered stage index, set by a mouse-enter on a trapezoid
 * and cleared when the mouse leaves the SVG; each change re-renders so other stages fade and a
 * tooltip appears.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telvonex.Axiom.Components.Charts;

public class FunnelChart : ComponentBase
{
    /// <summary>Chart data points — first is the widest, last is the narrowest.</summary>
    [Parameter, EditorRequired] public List<ChartDataPoint> Data { get; set; } = [];

    /// <summary>Bar color (explicit or chart palette).</summary>
    [Parameter] public string? BarColor { get; set; }

    /// <summary>Optional CSS class applied to the outer wrapper div.</summary>
    [Parameter] public string? Class { get; set; }

    // viewBox with extra room for the drop-off labels.
    private const int ViewWidth = 600;
    private const int ViewHeight = 340;
    private const double ChartTop = 10;
    private const double ChartWidth = 520;
    private const double ChartHeight = 320; // fill most of the taller canvas

    /// <summary>
    /// Index of the trapezoid under the mouse, or null; while set it fades every other stage to 0.3
    /// opacity and picks the stage described by the tooltip.
    /// </summary>
    private int? _hoveredIndex;

    /// <summary>
    /// The integer passed to each builder call is a fixed sequence number for that source position,
    /// reused on every loop pass; Blazor diffs renders by these numbers, so they stay literal and
    /// distinct per call site.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // With no data nothing is emitted, not even the wrapper div, which also keeps Max and the
        // height division below from running on an empty list.
        if (Data is null || Data.Count == 0) return;

        // The 320 units of chart height are split evenly: with 4 stages each band is 80 high, and
        // after the 4-unit gap 76 units of trapezoid remain per band.
        var barHeight = ChartHeight / Data.Count;
        var gap = 4.0;
        var maxValue = Data.Max(d => d.Value);
        // A largest value of zero or less would divide by zero or flip the widths, so the divisor
        // falls back to 1.
        if (maxValue <= 0) maxValue = 1;

        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "relative w-full h-full " + Class);

        __builder.OpenElement(2, "svg");
        __builder.AddAttribute(3, "width", "100%");
        __builder.AddAttribute(4, "height", "100%");
        __builder.AddAttribute(5, "viewBox", $"0 0 {ViewWidth} {ViewHeight}");
        __builder.AddAttribute(6, "preserveAspectRatio", "xMidYMid meet");
        __builder.AddAttribute(7, "class", "block");
        // Leaving the SVG clears the hover, undoing the fade and hiding the tooltip; moving
        // between trapezoids only replaces the index through their own mouse-enter.
        __builder.AddAttribute(8, "onmouseleave", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, ClearHover));

        // Horizontal centre of the funnel, half of ViewWidth; every trapezoid is symmetric about
        // it, so a full-width one (520) spans x 40 to 560.
        const double anchor = 300.0;

        for (int i = 0; i < Data.Count; i++)
        {
            // Copy of the loop counter for the hover lambda; a C# for-loop variable is shared
            // across passes, so capturing i would make every trapezoid report the final count.
            int idx = i;
            var item = Data[idx];
            var nextItem = idx + 1 < Data.Count ? Data[idx + 1] : null;

            var thisScaled = (double)(item.Value / maxValue);
            // The last stage has no successor, so its bottom edge is drawn at 94% of its top width
            // to keep the taper.
            var nextScaled = nextItem is not null ? (double)(nextItem.Value / maxValue) : thisScaled * 0.94;

            var topWidth = ChartWidth * thisScaled;
            var bottomWidth = ChartWidth * nextScaled;

            // Half the gap goes above each trapezoid and half below, so consecutive stages sit 4
            // units apart.
            var y = ChartTop + idx * barHeight + gap / 2;
            var barBottom = y + barHeight - gap;

            // Example with values 1000 then 600: the first trapezoid has topWidth 520 and
            // bottomWidth 312, giving top corners at x 40 and 560 and bottom corners at 144 and
            // 456.
            var tl = anchor - topWidth / 2;
            var tr = anchor + topWidth / 2;
            var bl = anchor - bottomWidth / 2;
            var br = anchor + bottomWidth / 2;

            var points = $"{F(tl)},{F(y)} {F(tr)},{F(y)} {F(br)},{F(barBottom)} {F(bl)},{F(barBottom)}";

            var color = BarColor ?? ChartPalette.GetColor(idx);
            var isMuted = _hoveredIndex.HasValue && _hoveredIndex.Value != idx;

            // Conversion relative to the first step
            var firstValue = Data[0].Value;
            // Each stage as a percent of the first; when the first value is zero or negative the
            // figure shows 100.
            var convFromFirst = firstValue > 0 ? (double)(item.Value / firstValue) * 100 : 100;

            __builder.OpenElement(9, "polygon");
            __builder.AddAttribute(10, "points", points);
            __builder.AddAttribute(11, "fill", color);
            __builder.AddAttribute(12, "opacity", isMuted ? "0.3" : "0.85");
            __builder.AddAttribute(13, "class", "cursor-pointer transition-opacity");
            __builder.AddAttribute(14, "onmouseenter", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => SetHover(idx)));
            __builder.CloseElement();

            // Label text (stage name + value/conversion)
            __builder.AddContent(15, (MarkupString)$"<text x=\"{F(anchor)}\" y=\"{F(y + barHeight / 2 - 2)}\" text-anchor=\"middle\" class=\"text-[12px] font-semibold pointer-events-none\" fill=\"white\">{Escape(item.Label)}</text>");
            // The markup string is inserted raw, so the label goes through Escape (HTML encoding)
            // while the numbers come from FormatValue and F.
            __builder.AddContent(16, (MarkupString)$"<text x=\"{F(anchor)}\" y=\"{F(y + barHeight / 2 + 12)}\" text-anchor=\"middle\" class=\"text-[10px] pointer-events-none\" fill=\"white\" fill-opacity=\"0.9\">{FormatValue(item.Value)} · {convFromFirst:F1}%</text>");

            // Drop-off on the right, anchored at the right edge (so long labels don't collide)
            if (nextItem is not null)
            {
                // Share lost from this stage to the next, e.g. 1000 then 600 gives 40.0; a stage
                // of zero or less shows 0. The text is right-aligned to end at x 594 and sits 8
                // units below this trapezoid's bottom edge, between it and the next.
                var lost = item.Value > 0 ? (double)((item.Value - nextItem.Value) / item.Value) * 100 : 0;
                const double dropX = ChartWidth + 74; // right-margin location, within viewBox width 600
                __builder.AddContent(17, (MarkupString)$"<text x=\"{F(dropX)}\" y=\"{F(barBottom + 8)}\" text-anchor=\"end\" class=\"text-[9px] fill-danger\">−{lost:F1}%</text>");
            }
        }

        // Hover tooltip (in SVG using foreignObject)
        if (_hoveredIndex.HasValue && _hoveredIndex.Value < Data.Count)
        {
            var idx = _hoveredIndex.Value;
            // _hoveredIndex is only set by a hover on a bar that is currently drawn. If Data
            // shrinks while a bar is hovered, an index past the end of the list is skipped.
            var item = Data[idx];
            // The tooltip sits at the left edge, 20 units above the hovered band's centre, and
            // never above y 2.
            const double tooltipX = 6.0;
            var tooltipY = Math.Max(2, ChartTop + idx * barHeight + barHeight / 2 - 20);

            __builder.OpenElement(18, "foreignObject");
            __builder.AddAttribute(19, "x", F(tooltipX));
            __builder.AddAttribute(20, "y", F(tooltipY));
            __builder.AddAttribute(21, "width", "160");
            __builder.AddAttribute(22, "height", "56");
            // pointer-events:none keeps the tooltip from intercepting the mouse over the
            // trapezoids it overlaps.
            __builder.AddAttribute(23, "style", "overflow:visible; pointer-events:none;");

            __builder.OpenElement(24, "div");
            // The XHTML namespace lets the div and its paragraphs render as HTML inside the SVG
            // foreignObject.
            __builder.AddAttribute(25, "xmlns", "http://www.w3.org/1999/xhtml");
            __builder.AddAttribute(26, "class", "rounded-md border border-border bg-surface-raised shadow-lg px-2 py-1.5 text-[10px]");
            __builder.OpenElement(27, "p");
            __builder.AddAttribute(28, "class", "font-semibold text-text mb-0.5 truncate");
            __builder.AddContent(29, item.Label);
            __builder.CloseElement();
            __builder.AddMarkupContent(30, @"
                        ");
            __builder.OpenElement(31, "p");
            __builder.AddAttribute(32, "class", "text-text-muted");
            __builder.AddContent(33, "Count: ");
            __builder.OpenElement(34, "span");
            __builder.AddAttribute(35, "class", "font-semibold text-text tabular-nums");
            __builder.AddContent(36, FormatValue(item.Value));
            __builder.CloseElement();
            __builder.CloseElement();
            // The first stage has no predecessor, so only later stages show conversion from the
            // previous stage; a previous value of zero or less shows 0.0.
            if (idx > 0)
            {
                var prev = Data[idx - 1].Value;
                var conv = prev > 0 ? (double)(item.Value / prev) * 100 : 0;
                __builder.OpenElement(37, "p");
                __builder.AddAttribute(38, "class", "text-text-muted");
                __builder.AddContent(39, "Conversion: ");
                __builder.OpenElement(40, "span");
                __builder.AddAttribute(41, "class", "font-semibold text-success tabular-nums");
                __builder.AddContent(42, conv.ToString("F1"));
                __builder.AddContent(43, "%");
                __builder.CloseElement();
                __builder.CloseElement();
            }
            __builder.CloseElement(); // div
            __builder.CloseElement(); // foreignObject
        }

        __builder.CloseElement(); // svg
        __builder.CloseElement(); // div
    }

    private void SetHover(int index) => _hoveredIndex = index;
    private void ClearHover() => _hoveredIndex = null;

    /// <summary>
    /// Invariant culture keeps the decimal separator a dot in SVG coordinates whatever the current
    /// culture, with one decimal place.
    /// </summary>
    private static string F(double v) => v.ToString("F1", System.Globalization.CultureInfo.InvariantCulture);

    /// <summary>
    /// Values of 1000 or more are shown in thousands with one decimal, e.g. 1500 as 1.5k; smaller
    /// values are rounded to whole numbers.
    /// </summary>
    private static string FormatValue(decimal v) =>
        v >= 1000 ? $"{v / 1000:F1}k" : v.ToString("F0");

    private static string Escape(string content) =>
        System.Net.WebUtility.HtmlEncode(content ?? "");
}
