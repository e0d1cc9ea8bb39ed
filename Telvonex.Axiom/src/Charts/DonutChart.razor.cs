/*
 * Draws Data as proportional ring segments made of stacked SVG circles, with a list beside the
 * ring, and both share one hover index. Entering a segment or a list row sets _hoveredIndex, and
 * leaving a row or the ring area clears it. Each change re-renders: the other slices and rows dim,
 * and the centre switches from CenterValue/CenterLabel to the hovered label, value and percentage.
 * Segment and row colours both come from ChartPalette.GetColor by position, so the list matches
 * the ring.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;

namespace Telvonex.Axiom.Components.Charts;

/// <summary>
/// Donut chart with hover segments, animated stroke-dash draw-in,
/// and a centre readout with label + value.
/// </summary>
public partial class DonutChart : ComponentBase
{
    [Parameter, EditorRequired] public List<ChartDataPoint> Data { get; set; } = new();
    [Parameter] public string? CenterLabel { get; set; }
    [Parameter] public string? CenterValue { get; set; }
    /// <summary>
    /// Fraction of the outer radius used as the inner radius; the ring's stroke width is outerR
    /// minus innerR.
    /// </summary>
    [Parameter] public decimal InnerRadiusRatio { get; set; } = 0.6m;
    [Parameter] public int Size { get; set; } = 160;
    [Parameter] public string? Class { get; set; }

    /// <summary>
    /// Index into Data, or null when nothing is hovered; changed only by SetHover and ClearHover.
    /// </summary>
    private int? _hoveredIndex;

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // Null or empty Data renders nothing, not even the container.
        if (Data != null && Data.Count > 0)
        {
            var total = Data.Sum(d => d.Value);

            // Geometry
            var cx = Size / 2.0;
            var cy = Size / 2.0;
            var outerR = Size / 2.0 - 4; // small margin for animation headroom
            var innerR = outerR * (double)InnerRadiusRatio;
            // Example with Size 160 and ratio 0.6: centre 80, outerR 76, innerR 45.6. Each segment
            // is then a circle of radius 60.8 stroked 30.4 wide, covering 45.6 to 76, with a
            // circumference of about 382.02.
            var circumference = 2 * Math.PI * ((outerR + innerR) / 2); // stroke-dasharray full ring circumference
            var strokeWidth = outerR - innerR;
            var radius = (outerR + innerR) / 2;

            // Hovered slice for centre readout
            var hovered = _hoveredIndex is int hv && hv < Data.Count ? Data[hv] : null;
            // The index check above keeps a stale hover from throwing after Data shrinks. total >
            // 0 guards the decimal division, which throws on a zero divisor.
            var hoveredPercent = hovered is not null && total > 0
                ? (double)(hovered.Value / total) * 100
                : 0;

            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "inline-flex items-center gap-6 " + Class);
            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", "relative shrink-0");
            __builder.AddAttribute(4, "style", "width:" + (Size) + "px;height:" + (Size) + "px;");
            // Leaving the ring area clears hover; segments only set it on enter, so moving between
            // segments just switches the index.
            __builder.AddAttribute(5, "onmouseleave", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new global::System.Action(
                ClearHover
            )));
            __builder.OpenElement(6, "svg");
            __builder.AddAttribute(7, "width", Size);
            __builder.AddAttribute(8, "height", Size);
            __builder.AddAttribute(9, "viewBox", "0 0 " + Size + " " + Size);
            // Arc length already used by earlier segments, so each segment starts where the
            // previous one ended.
            var running = 0.0;
            for (var i = 0; i < Data.Count; i++)
            {
                var idx = i;
                var point = Data[i];
                var percent = total > 0 ? (double)(point.Value / total) : 0;
                var dashLength = circumference * percent;
                var color = ChartPalette.GetColor(i);
                var isDimmed = _hoveredIndex.HasValue && _hoveredIndex.Value != i;
                __builder.OpenElement(10, "circle");
                __builder.AddAttribute(11, "cx", F(cx));
                __builder.AddAttribute(12, "cy", F(cy));
                __builder.AddAttribute(13, "r", F(radius));
                __builder.AddAttribute(14, "fill", "none");
                __builder.AddAttribute(15, "stroke", color);
                __builder.AddAttribute(16, "stroke-width", F(strokeWidth));
                // Each segment is a full circle whose dash pattern draws dashLength and leaves the
                // rest of the ring blank; the negative dashoffset moves the dash forward by
                // running. Example with values 30 and 70 on a 382.02 ring: the first dash is
                // 114.61 at offset 0, and the second is 267.41 at offset −114.61.
                __builder.AddAttribute(17, "stroke-dasharray", F(dashLength) + " " + F(circumference - dashLength));
                __builder.AddAttribute(18, "stroke-dashoffset", F(-running));
                // An SVG circle's stroke starts at the 3 o'clock point, and rotating −90° about
                // the centre moves that start to 12 o'clock.
                __builder.AddAttribute(19, "transform", "rotate(-90 " + F(cx) + " " + F(cy) + ")");
                __builder.AddAttribute(20, "opacity", isDimmed ? "0.3" : "1");
                __builder.AddAttribute(21, "class", "cursor-pointer transition-opacity duration-150");
                // Exposes each segment's own length as --dash-length alongside the chart-dash
                // animation.
                __builder.AddAttribute(22, "style", "--dash-length:" + F(dashLength) + "; animation: chart-dash 0.8s ease-out;");
                __builder.AddAttribute(23, "onmouseenter", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new global::System.Action(
                    () => SetHover(idx)
                )));
                __builder.CloseElement();
                running += dashLength;
            }
            __builder.CloseElement();
            __builder.AddMarkupContent(24, "\r\n\r\n            ");
            __builder.OpenElement(25, "div");
            __builder.AddAttribute(26, "class", "absolute inset-0 flex flex-col items-center justify-center pointer-events-none");
            if (hovered is not null)
            {
                __builder.OpenElement(27, "span");
                __builder.AddAttribute(28, "class", "text-[10px] text-text-muted truncate max-w-[80%]");
                __builder.AddContent(29, hovered.Label);
                __builder.CloseElement();
                __builder.AddMarkupContent(30, "\r\n                    ");
                __builder.OpenElement(31, "span");
                __builder.AddAttribute(32, "class", "text-lg font-semibold text-text tabular-nums");
                __builder.AddContent(33, FormatValue(hovered.Value));
                __builder.CloseElement();
                __builder.AddMarkupContent(34, "\r\n                    ");
                __builder.OpenElement(35, "span");
                __builder.AddAttribute(36, "class", "text-[10px] text-text-muted");
                __builder.AddContent(37, hoveredPercent.ToString("F1"));
                __builder.AddContent(38, "%");
                __builder.CloseElement();
            }
            else
            {
                if (!string.IsNullOrEmpty(CenterValue))
                {
                    __builder.OpenElement(39, "span");
                    __builder.AddAttribute(40, "class", "text-lg font-semibold text-text");
                    __builder.AddContent(41, CenterValue);
                    __builder.CloseElement();
                }
                if (!string.IsNullOrEmpty(CenterLabel))
                {
                    __builder.OpenElement(42, "span");
                    __builder.AddAttribute(43, "class", "text-xs text-text-muted");
                    __builder.AddContent(44, CenterLabel);
                    __builder.CloseElement();
                }
            }
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(45, "\r\n\r\n        ");
            __builder.OpenElement(46, "div");
            __builder.AddAttribute(47, "class", "flex flex-col gap-2");
            for (var i = 0; i < Data.Count; i++)
            {
                var idx = i;
                var point = Data[i];
                var color = ChartPalette.GetColor(i);
                // Same proportion as the ring but scaled to a percentage; with a zero total every
                // row reads 0.0%.
                var percent = total > 0 ? (double)(point.Value / total) * 100 : 0;
                var isHoveredRow = _hoveredIndex == i;
                var isDimmedRow = _hoveredIndex.HasValue && !isHoveredRow;
                __builder.OpenElement(48, "button");
                __builder.AddAttribute(49, "type", "button");
                __builder.AddAttribute(50, "onmouseenter", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new global::System.Action(
                    () => SetHover(idx)
                )));
                __builder.AddAttribute(51, "onmouseleave", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new global::System.Action(
                    ClearHover
                )));
                __builder.AddAttribute(52, "class", "flex items-center gap-2 text-sm transition-opacity text-left " + (isDimmedRow ? "opacity-40" : ""));
                __builder.OpenElement(53, "span");
                __builder.AddAttribute(54, "class", "w-3 h-3 rounded-sm shrink-0");
                __builder.AddAttribute(55, "style", "background:" + (color));
                __builder.CloseElement();
                __builder.AddMarkupContent(56, "\r\n                    ");
                __builder.OpenElement(57, "span");
                __builder.AddAttribute(58, "class", "text-text");
                __builder.AddContent(59, point.Label);
                __builder.CloseElement();
                __builder.AddMarkupContent(60, "\r\n                    ");
                __builder.OpenElement(61, "span");
                __builder.AddAttribute(62, "class", "text-text-muted tabular-nums");
                __builder.AddContent(63, percent.ToString("F1"));
                __builder.AddContent(64, "%");
                __builder.CloseElement();
                __builder.CloseElement();
            }
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }

    /// <summary>
    /// Assigning the field is enough, because the handlers are EventCallbacks with this as receiver
    /// and re-render after they run.
    /// </summary>
    private void SetHover(int index)
    {
        _hoveredIndex = index;
    }

    private void ClearHover()
    {
        _hoveredIndex = null;
    }

    /// <summary>Culture-stable decimal formatting so SVG path values are consistent.</summary>
    private static string F(double v) => v.ToString("F2", CultureInfo.InvariantCulture);

    /// <summary>
    /// Values of 1000 and above are divided by 1000 and shown with one decimal plus "k", so 1500
    /// becomes 1.5k and 12345 becomes 12.3k. Smaller values, negatives included, are rounded to a
    /// whole number. Both use the current culture, unlike F.
    /// </summary>
    private static string FormatValue(decimal v)
    {
        if (v >= 1000) return $"{v / 1000:F1}k";
        return v.ToString("F0");
    }
}
