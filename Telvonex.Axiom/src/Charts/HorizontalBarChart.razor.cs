/*
 * Draws a horizontal bar chart as SVG, one row per data point. Each row has a left-hand label, a
 * faint full-width track, a bar whose length is its value divided by the largest value, and a
 * value label inside or beside the bar. Points are first reordered according to Sort, and every
 * row index afterwards refers to that reordered list rather than to Data: bar position, palette
 * colour and hover. An optional grid marks quarters of the scale. Hovering a bar stores its index,
 * dims the other bars and shows an HTML tooltip near the bar's end; leaving the svg clears the
 * hover, and each change re-renders.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telvonex.Axiom.Components.Charts;

public class HorizontalBarChart : ComponentBase
{
    /// <summary>
    /// The plot area is 470 by 270 viewBox units, with 110 units on the left for row labels and 20
    /// below for grid values.
    /// </summary>
    private const int ViewWidth = 600;
    private const int ViewHeight = 300;
    private const double ChartLeft = 110;
    private const double ChartTop = 10;
    private const double ChartWidth = ViewWidth - ChartLeft - 20;
    private const double ChartHeight = ViewHeight - ChartTop - 20;

    public enum HorizontalBarSort { None, Ascending, Descending }

    [Parameter]
    [EditorRequired]
    public List<ChartDataPoint> Data { get; set; } = [];

    /// <summary>
    /// A single colour for every bar. When null, each row takes ChartPalette's colour for its
    /// position in the sorted list.
    /// </summary>
    [Parameter]
    public string? BarColor { get; set; }

    /// <summary>
    /// Descending, the default, puts the largest value in the top row; None keeps Data's order.
    /// </summary>
    [Parameter]
    public HorizontalBarSort Sort { get; set; } = HorizontalBarSort.Descending;

    [Parameter]
    public bool ShowGrid { get; set; } = true;

    [Parameter]
    public string? Class { get; set; }

    /// <summary>
    /// Index into the sorted list, not Data, of the bar under the pointer.
    /// </summary>
    private int? _hoveredIndex;
    private void SetHover(int index) => _hoveredIndex = index;
    private void ClearHover() => _hoveredIndex = null;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Nothing is rendered when there is no data, which keeps count above zero for rowH and
        // keeps Max off an empty list.
        if (Data is null || Data.Count == 0)
        {
            return;
        }

        // Sorting builds a new list; with None the parameter list itself is read in place.
        var sorted = Sort == HorizontalBarSort.Descending
            ? Data.OrderByDescending(d => d.Value).ToList()
            : Sort == HorizontalBarSort.Ascending
                ? Data.OrderBy(d => d.Value).ToList()
                : Data;

        var max = sorted.Max(d => d.Value);
        // A largest value of zero or below is replaced by 1 so the width divisions never divide by
        // zero.
        if (max <= 0)
        {
            max = 1;
        }

        var count = sorted.Count;
        // A hover left over from a longer list is ignored rather than indexed.
        var hover = _hoveredIndex < count ? _hoveredIndex : null;
        // Each row gets an equal slice of the 270-unit height, and the bar fills 62% of it. With 5
        // points, rowH is 54 and barH about 33.5, leaving about 10.3 units above and below each
        // bar.
        var rowH = ChartHeight / count;
        var barH = rowH * 0.62;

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
        __builder.AddAttribute(10, "onmouseleave", EventCallback.Factory.Create(this, ClearHover));

        if (ShowGrid)
        {
            // Five lines at 0, 25, 50, 75 and 100% of the scale, at x = 110, 227.5, 345, 462.5 and
            // 580. With max 800 they are labelled 0, 200, 400, 600 and 800.
            for (var g = 0; g <= 4; g++)
            {
                var gx = ChartLeft + (ChartWidth * g / 4.0);
                __builder.OpenElement(11, "line");
                __builder.AddAttribute(12, "x1", F(gx));
                __builder.AddAttribute(13, "y1", F(ChartTop));
                __builder.AddAttribute(14, "x2", F(gx));
                __builder.AddAttribute(15, "y2", F(ChartTop + ChartHeight));
                __builder.AddAttribute(16, "stroke", "var(--color-border-muted)");
                __builder.AddAttribute(17, "stroke-width", "0.5");
                __builder.CloseElement();

                __builder.AddMarkupContent(18,
                    $"<text x=\"{F(gx)}\" y=\"{F(ChartTop + ChartHeight + 16)}\" text-anchor=\"middle\" class=\"text-[10px] fill-text-faint\">{FormatValue(max * g / 4)}</text>");
            }
        }

        for (var i = 0; i < count; i++)
        {
            var idx = i;
            var point = sorted[idx];
            // Despite its name, bx is the bar's top y: the row start plus half of the row's spare
            // height.
            var bx = ChartTop + (idx * rowH) + ((rowH - barH) / 2);
            // Length is proportional to value / max; with max 800, a value of 200 gives 0.25 × 470
            // = 117.5 units.
            var barW = (double)(point.Value / max) * ChartWidth;
            var barColor = BarColor ?? ChartPalette.GetColor(idx);
            // While any bar is hovered, every other bar is drawn at 0.3 opacity.
            var dimmed = hover.HasValue && hover.Value != idx;

            // Right-aligned at x = 102, 8 units left of the plot, and escaped because it is
            // inserted as raw markup.
            __builder.AddMarkupContent(19,
                $"<text x=\"{F(102)}\" y=\"{F(bx + (barH / 2) + 3)}\" text-anchor=\"end\" class=\"text-[10px] fill-text-muted\">{Escape(point.Label)}</text>");

            // The background track spans the full plot width and ignores the pointer, so hover
            // reaches the bar drawn over it.
            __builder.OpenElement(20, "rect");
            __builder.AddAttribute(21, "x", F(ChartLeft));
            __builder.AddAttribute(22, "y", F(bx));
            __builder.AddAttribute(23, "width", F(ChartWidth));
            __builder.AddAttribute(24, "height", F(barH));
            __builder.AddAttribute(25, "rx", "2");
            __builder.AddAttribute(26, "fill", "var(--color-border-muted)");
            __builder.AddAttribute(27, "opacity", "0.4");
            __builder.AddAttribute(28, "class", "pointer-events-none");
            __builder.CloseElement();

            __builder.OpenElement(29, "rect");
            __builder.AddAttribute(30, "x", F(ChartLeft));
            __builder.AddAttribute(31, "y", F(bx));
            __builder.AddAttribute(32, "width", F(barW));
            __builder.AddAttribute(33, "height", F(barH));
            __builder.AddAttribute(34, "rx", "2");
            __builder.AddAttribute(35, "fill", barColor);
            __builder.AddAttribute(36, "opacity", dimmed ? "0.3" : "1");
            __builder.AddAttribute(37, "class", "cursor-pointer transition-opacity duration-150");
            __builder.AddAttribute(38, "style", "animation: chart-grow 0.5s ease-out; transform-origin: left;");
            __builder.AddAttribute(39, "onmouseenter", EventCallback.Factory.Create(this, () => SetHover(idx)));
            __builder.CloseElement();

            // Bars wider than 50 units carry their value inside, right-aligned in white; narrower
            // ones get it 6 units past the bar's end in the text colour. A 117.5-unit bar puts its
            // value at x = 221.5.
            var labelIn = barW > 50;
            var lx = labelIn
                ? ChartLeft + barW - 6
                : ChartLeft + barW + 6;
            var anchor = labelIn ? "end" : "start";
            var fill = labelIn ? "white" : "var(--color-text)";
            __builder.AddMarkupContent(40,
                $"<text x=\"{F(lx)}\" y=\"{F(bx + (barH / 2) + 3)}\" text-anchor=\"{anchor}\" class=\"text-[10px] font-semibold pointer-events-none\" fill=\"{fill}\">{FormatValue(point.Value)}</text>");
        }

        if (hover.HasValue)
        {
            var hi = hover.Value;
            // The hovered bar's geometry is recomputed from the sorted list; hover has already
            // been limited to indexes below count.
            var pt = sorted[hi];
            var hBy = ChartTop + (hi * rowH);
            var hBarW = (double)(pt.Value / max) * ChartWidth;
            var hBarRight = ChartLeft + hBarW;

            const double tooltipW = 158;
            const double tooltipH = 44;
            // The tooltip starts 10 units right of the bar's end, clamped to x between 2 and 440
            // so the 158-wide box fits the viewBox. A bar ending at 580 therefore gets its tooltip
            // at 440, over the bar. Vertically it starts 10 units above the row, never above y =
            // 2.
            var tx = Math.Clamp(hBarRight + 10, 2, ViewWidth - tooltipW - 2);
            var ty = Math.Max(2, hBy - 10);
            // Same colour rule as the bar, so the swatch matches the hovered bar.
            var barColorTip = BarColor ?? ChartPalette.GetColor(hi);

            __builder.OpenElement(41, "foreignObject");
            __builder.AddAttribute(42, "x", F(tx));
            __builder.AddAttribute(43, "y", F(ty));
            // Plain invariant formatting here gives "158" and "44" rather than F's one-decimal
            // form.
            __builder.AddAttribute(44, "width", tooltipW.ToString(CultureInfo.InvariantCulture));
            __builder.AddAttribute(45, "height", tooltipH.ToString(CultureInfo.InvariantCulture));
            __builder.AddAttribute(46, "style", "overflow:visible; pointer-events:none;");

            __builder.OpenElement(47, "div");
            __builder.AddAttribute(48, "xmlns", "http://www.w3.org/1999/xhtml");
            __builder.AddAttribute(49, "class", "rounded-md border border-border bg-surface-raised shadow-lg px-2 py-1.5 text-[10px]");

            __builder.OpenElement(50, "p");
            __builder.AddAttribute(51, "class", "font-semibold text-text mb-0.5 truncate");
            __builder.AddContent(52, pt.Label);
            __builder.CloseElement();

            __builder.AddMarkupContent(53, "\r\n                            ");

            __builder.OpenElement(54, "div");
            __builder.AddAttribute(55, "class", "flex items-center gap-1.5");

            __builder.OpenElement(56, "span");
            __builder.AddAttribute(57, "class", "w-2 h-2 rounded-sm shrink-0");
            __builder.AddAttribute(58, "style", "background-color:" + barColorTip);
            __builder.CloseElement();

            __builder.AddMarkupContent(59, "\r\n                                ");
            __builder.AddMarkupContent(60, "<span class=\"text-text-muted\">Value</span>\r\n                                ");

            __builder.OpenElement(61, "span");
            __builder.AddAttribute(62, "class", "ml-auto font-semibold text-text tabular-nums");
            __builder.AddContent(63, FormatValue(pt.Value));
            __builder.CloseElement();

            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }

        // Closes the svg, the inner flex div and the outer div, in that order.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
    }

    /// <summary>
    /// Numbers for SVG attributes are written with one decimal and a dot separator.
    /// </summary>
    private static string F(double v) => v.ToString("F1", CultureInfo.InvariantCulture);

    /// <summary>
    /// Thousands are abbreviated with one decimal (2500 shows as 2.5k) using the current culture;
    /// anything below 1000 is rounded to a whole number.
    /// </summary>
    private static string FormatValue(decimal v) =>
        v >= 1000 ? $"{v / 1000:F1}k" : v.ToString("F0");

    /// <summary>
    /// Encodes labels before they go into raw markup; null becomes an empty string.
    /// </summary>
    private static string Escape(string s) =>
        System.Net.WebUtility.HtmlEncode(s ?? "");
}
