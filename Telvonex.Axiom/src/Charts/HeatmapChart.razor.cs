/*
 * Renders a grid of values as an SVG heatmap inside a div: row labels on the left, column labels
 * underneath, and one rect per cell whose opacity grows with its value between the smallest and
 * largest value in Cells. The render tree is built by hand in a fixed order: the early-return
 * guard, axis labels, cell rects with optional value text, then a tooltip for the hovered cell.
 * Hover state is a single nullable coordinate pair. Mouseenter on a rect sets it and mouseleave on
 * the svg clears it, and each of these callbacks re-renders the component so the outline and
 * tooltip follow the pointer.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telvonex.Axiom.Components.Charts;

public class HeatmapChart : ComponentBase
{
    /// <summary>
    /// All coordinates are viewBox units. With these margins the plot area is 510 by 260, leaving
    /// 80 units on the left for row labels and 30 below for column labels.
    /// </summary>
    private const int ViewWidth = 600;
    private const int ViewHeight = 300;
    private const double ChartLeft = 80;
    private const double ChartTop = 10;
    private const double ChartWidth = ViewWidth - ChartLeft - 10;
    private const double ChartHeight = ViewHeight - ChartTop - 30;

    /// <summary>
    /// Each cell is placed by its zero-based X as an index into XLabels and its Y as an index into
    /// YLabels.
    /// </summary>
    [Parameter]
    [EditorRequired]
    public List<HeatmapCell> Cells { get; set; } = [];

    [Parameter]
    [EditorRequired]
    public List<string> XLabels { get; set; } = [];

    [Parameter]
    [EditorRequired]
    public List<string> YLabels { get; set; } = [];

    /// <summary>
    /// Used as the fill of every cell; differences between cells come only from opacity.
    /// </summary>
    [Parameter]
    public string Color { get; set; } = "var(--color-accent)";

    [Parameter]
    public bool ShowValues { get; set; }

    [Parameter]
    public string? Class { get; set; }

    /// <summary>
    /// Grid coordinates of the cell under the pointer, or null when there is none.
    /// </summary>
    private (int X, int Y)? _hoveredCell;

    private void SetHover(int x, int y) => _hoveredCell = (x, y);
    private void ClearHover() => _hoveredCell = null;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Nothing is rendered, not even the wrapping div, when there is no data or either axis has
        // no labels. This keeps cols and rows above zero for the divisions below and keeps Min and
        // Max off an empty list.
        if (Cells is null || Cells.Count == 0 || XLabels.Count == 0 || YLabels.Count == 0)
        {
            return;
        }

        var cols = XLabels.Count;
        var rows = YLabels.Count;
        // Min and max are taken over every cell in Cells, including cells that are later skipped
        // for being out of range.
        var min = Cells.Min(c => c.Value);
        var max = Cells.Max(c => c.Value);
        // When all values are equal the range is forced to 1, so t comes out 0 instead of dividing
        // by zero. For example, values 5, 5, 5 all get opacity 0.12.
        var range = max == min ? 1m : max - min;

        // Cells split the plot evenly; 12 columns and 7 rows give cells of 42.5 by about 37.14
        // units.
        var cellW = ChartWidth / cols;
        var cellH = ChartHeight / rows;

        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "relative w-full h-full " + Class);

        __builder.OpenElement(2, "svg");
        __builder.AddAttribute(3, "width", "100%");
        __builder.AddAttribute(4, "height", "100%");
        __builder.AddAttribute(5, "viewBox", $"0 0 {ViewWidth} {ViewHeight}");
        __builder.AddAttribute(6, "preserveAspectRatio", "xMidYMid meet");
        __builder.AddAttribute(7, "class", "block");
        __builder.AddAttribute(8, "onmouseleave", EventCallback.Factory.Create(this, ClearHover));

        // Y labels
        for (var y = 0; y < rows; y++)
        {
            // The baseline sits at the row's vertical centre plus 3 units to roughly centre 10px
            // text. Labels are right-aligned 6 units left of the plot.
            var yy = ChartTop + (y * cellH) + (cellH / 2) + 3;
            __builder.AddMarkupContent(9,
                $"<text x=\"{F(ChartLeft - 6)}\" y=\"{F(yy)}\" text-anchor=\"end\" class=\"text-[10px] fill-text-muted\">{Escape(YLabels[y])}</text>");
        }

        // X labels
        for (var x = 0; x < cols; x++)
        {
            var xx = ChartLeft + (x * cellW) + (cellW / 2);
            __builder.AddMarkupContent(10,
                $"<text x=\"{F(xx)}\" y=\"{F(ChartTop + ChartHeight + 14)}\" text-anchor=\"middle\" class=\"text-[10px] fill-text-muted\">{Escape(XLabels[x])}</text>");
        }

        foreach (var cell in Cells)
        {
            // Cells whose coordinates fall outside the label grid are not drawn.
            if (cell.X < 0 || cell.X >= cols || cell.Y < 0 || cell.Y >= rows)
            {
                continue;
            }

            // t is the value's position between min and max, from 0 to 1. With min 10, max 50 and
            // value 30, t is 0.5 and opacity is 0.12 + 0.5 × 0.88 = 0.56.
            var t = (double)((cell.Value - min) / range);

            var opacity = 0.12 + (t * 0.88);
            var cx = ChartLeft + (cell.X * cellW);
            var cy = ChartTop + (cell.Y * cellH);

            var isHovered = _hoveredCell.HasValue && _hoveredCell.Value.X == cell.X
                                                   && _hoveredCell.Value.Y == cell.Y;

            var thisCell = cell;
            __builder.OpenElement(11, "rect");
            // Inset by 1 unit on each side, so neighbouring cells are separated by a 2-unit gap.
            __builder.AddAttribute(12, "x", F(cx + 1));
            __builder.AddAttribute(13, "y", F(cy + 1));
            __builder.AddAttribute(14, "width", F(cellW - 2));
            __builder.AddAttribute(15, "height", F(cellH - 2));
            __builder.AddAttribute(16, "rx", "2");
            __builder.AddAttribute(17, "fill", Color);
            __builder.AddAttribute(18, "opacity",
                opacity.ToString("F3", CultureInfo.InvariantCulture));
            __builder.AddAttribute(19, "stroke", isHovered ? "var(--color-text)" : "transparent");
            __builder.AddAttribute(20, "stroke-width", "1.5");
            __builder.AddAttribute(21, "class", "cursor-pointer transition-all");
            __builder.AddAttribute(22, "onmouseenter", EventCallback.Factory.Create(this, () => SetHover(thisCell.X, thisCell.Y)));
            __builder.CloseElement();

            if (ShowValues)
            {
                // Values on cells past 55% of the range are written in white, the rest in the
                // theme text colour.
                var fill = t > 0.55 ? "white" : "var(--color-text)";
                __builder.AddMarkupContent(23,
                    $"<text x=\"{F(cx + (cellW / 2))}\" y=\"{F(cy + (cellH / 2) + 3)}\" text-anchor=\"middle\" class=\"text-[9px] font-medium pointer-events-none\" fill=\"{fill}\">{FormatValue(thisCell.Value)}</text>");
            }
        }

        if (_hoveredCell.HasValue)
        {
            var (hvX, hvY) = _hoveredCell.Value;
            // The hovered coordinates are looked up again in Cells, and the first match supplies
            // the tooltip. The range check repeats the drawing check so YLabels and XLabels are
            // indexed only within bounds.
            var hoveredCell = Cells.FirstOrDefault(c => c.X == hvX && c.Y == hvY);
            if (hoveredCell is not null && hvX >= 0 && hvX < cols && hvY >= 0 && hvY < rows)
            {
                var hoveredX = ChartLeft + (hvX * cellW);
                var hoveredY = ChartTop + (hvY * cellH);
                var hoveredCenterX = hoveredX + (cellW / 2);

                const double tooltipW = 150;
                const double tooltipH = 40;
                // The tooltip is centred over the cell but clamped to x between 2 and 448 so the
                // 150-wide box stays inside the 600-wide viewBox. It sits 6 units above the cell,
                // never higher than y = 2.
                var tx = Math.Clamp(hoveredCenterX - (tooltipW / 2), 2, ViewWidth - tooltipW - 2);
                var ty = Math.Max(2, hoveredY - tooltipH - 6);

                // foreignObject hosts HTML so the tooltip can use CSS classes and truncation.
                // pointer-events:none lets the mouse pass through to the cells beneath.
                __builder.OpenElement(24, "foreignObject");
                __builder.AddAttribute(25, "x", F(tx));
                __builder.AddAttribute(26, "y", F(ty));
                __builder.AddAttribute(27, "width", F(tooltipW));
                __builder.AddAttribute(28, "height", F(tooltipH));
                __builder.AddAttribute(29, "style", "overflow:visible; pointer-events:none;");

                __builder.OpenElement(30, "div");
                __builder.AddAttribute(31, "xmlns", "http://www.w3.org/1999/xhtml");
                __builder.AddAttribute(32, "class", "rounded-md border border-border bg-surface-raised shadow-lg px-2 py-1.5 text-[10px]");

                __builder.OpenElement(33, "p");
                __builder.AddAttribute(34, "class", "font-semibold text-text truncate");
                // AddContent encodes the text itself, so these labels are not passed through
                // Escape.
                __builder.AddContent(35, YLabels[hvY]);
                __builder.AddMarkupContent(36, " · ");
                __builder.AddContent(37, XLabels[hvX]);
                __builder.CloseElement();

                __builder.AddMarkupContent(38, "\r\n                            ");

                __builder.OpenElement(39, "p");
                __builder.AddAttribute(40, "class", "text-text-muted tabular-nums");
                // A cell's own Label, when set, replaces the formatted number.
                __builder.AddContent(41, hoveredCell.Label ?? FormatValue(hoveredCell.Value));
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
        }

        __builder.CloseElement();
        __builder.CloseElement();
    }

    /// <summary>
    /// One decimal with invariant culture, so SVG attributes get a dot as the decimal separator.
    /// </summary>
    private static string F(double v) => v.ToString("F1", CultureInfo.InvariantCulture);

    /// <summary>
    /// Values of 1000 or more are shown in thousands with one decimal, so 12345 becomes 12.3k.
    /// Smaller values, including all negatives, are rounded to whole numbers, so 42.6 becomes 43.
    /// Both branches use the current culture.
    /// </summary>
    private static string FormatValue(decimal v) =>
        v >= 1000 ? $"{v / 1000:F1}k" : v.ToString("F0");

    /// <summary>
    /// Encodes text that is inserted as raw markup; a null string becomes empty.
    /// </summary>
    private static string Escape(string s) =>
        System.Net.WebUtility.HtmlEncode(s ?? "");
}
