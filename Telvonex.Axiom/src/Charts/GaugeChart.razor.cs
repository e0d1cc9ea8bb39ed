/*
 * Draws a single value as a 180° SVG gauge: a half-circle band running from Min on the left over
 * the top to Max on the right, filled from the left up to the value, with optional
 * threshold-coloured zones, tick marks, a needle, a marker at a previous value and a trend
 * percentage against it. BuildRenderTree maps the clamped value to a 0–1 fraction and then to an
 * angle between -180° and 0°. PointOnCircle turns angles into viewBox points and DescribeArc turns
 * angle pairs into SVG arc paths, so every drawn piece shares the centre (150,150) and radius 110.
 * Nothing is kept between renders.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telvonex.Axiom.Components.Charts;

public class GaugeChart : ComponentBase
{
    [Parameter, EditorRequired] public decimal Value { get; set; }
    [Parameter] public decimal Min { get; set; } = 0;
    [Parameter] public decimal Max { get; set; } = 100;
    [Parameter] public string? ActiveColor { get; set; } = "var(--color-accent)";
    [Parameter] public string? Label { get; set; }
    [Parameter] public string? Unit { get; set; }
    /// <summary>
    /// Each threshold's Value is a lower bound: it colours the value arc once the value reaches it
    /// and, with ShowZones, tints the band from it up to the next threshold.
    /// </summary>
    [Parameter] public List<GaugeThreshold>? Thresholds { get; set; }
    [Parameter] public bool ShowZones { get; set; } = true;
    [Parameter] public bool ShowNeedle { get; set; } = true;
    [Parameter] public bool ShowTicks { get; set; } = true;
    /// <summary>
    /// Number of intervals between ticks; TickCount + 1 ticks are drawn with both ends included, so
    /// 10 gives 11 ticks 18° apart.
    /// </summary>
    [Parameter] public int TickCount { get; set; } = 10;
    [Parameter] public int MaxHeight { get; set; } = 240;
    /// <summary>
    /// When set, adds both the marker beside the arc and the trend line under the value.
    /// </summary>
    [Parameter] public decimal? PreviousValue { get; set; }
    [Parameter] public string? Class { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Math.Clamp throws when Min exceeds Max, so Min must not be above Max; values outside the
        // range pin to the nearest end.
        var clampedValue = Math.Clamp(Value, Min, Max);
        var range = Max - Min;
        // Fraction of the range reached, e.g. Min 0, Max 100 and Value 75 give 0.75; Min equal to
        // Max gives 0 instead of dividing by zero.
        var normalized = range > 0 ? (double)((clampedValue - Min) / range) : 0;

        // 180° half-circle: from 9 o'clock (180°, left) to 3 o'clock (0°, right).
        var cx = 150.0;
        var cy = 150.0;
        var r = 110.0;
        // Stroke width of the band; the stroke is centred on r, so it covers radii 99 to 121.
        var thickness = 22.0;

        var activeColor = ActiveColor;
        if (Thresholds is { Count: > 0 })
        {
            // The highest threshold at or below the value wins: with thresholds 0, 60 and 85, a
            // value of 75 picks the 60 colour. A value below every threshold keeps ActiveColor.
            var current = Thresholds.OrderByDescending(t => t.Value).FirstOrDefault(t => clampedValue >= t.Value);
            if (current is not null) activeColor = current.Color;
        }

        var hasThresholdZones = ShowZones && Thresholds is { Count: > 0 };

        var trackPath = DescribeArc(cx, cy, r, -180, 0);
        // The value arc ends at -180 + normalized × 180, e.g. -45° for 0.75, the same angle the
        // needle points to.
        var valuePath = DescribeArc(cx, cy, r, -180, -180 + normalized * 180);

        // Needle tip sits footprint-inside the arc so we don't clip.
        var needleAngle = -180 + normalized * 180;
        // r - thickness - 6 = 82 puts the tip 17 units inside the band's inner edge at radius 99.
        var needleTip = PointOnCircle(cx, cy, r - thickness - 6, needleAngle);

        // Previous-value tick marker (small dot just outside the arc at the prior value).
        double? prevAngle = null;
        if (PreviousValue is { } prev)
        {
            var c = Math.Clamp(prev, Min, Max);
            // The previous value is clamped and normalised the same way as Value.
            var n = range > 0 ? (double)((c - Min) / range) : 0;
            prevAngle = -180 + n * 180;
        }

        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "inline-flex flex-col items-center justify-center w-full " + Class);
        __builder.OpenElement(2, "svg");
        __builder.AddAttribute(3, "viewBox", "0 0 300 200");
        __builder.AddAttribute(4, "preserveAspectRatio", "xMidYMid meet");
        __builder.AddAttribute(5, "class", "block w-full");
        __builder.AddAttribute(6, "style", "max-height:" + MaxHeight + "px;");

        if (hasThresholdZones)
        {
            // Colored zones between consecutive thresholds (upper = next threshold, last = Max)
            var ordered = Thresholds!.OrderBy(t => t.Value).ToList();
            // Spans are clipped to [Min, Max] and empty ones dropped. With Min 0, Max 100 and
            // thresholds 60 and 85 the zones are 60–85 and 85–100, and the stretch below 60 gets
            // no band, since the neutral track is not drawn in this mode.
            var zones = new List<(decimal from, decimal to, string color)>();
            for (int i = 0; i < ordered.Count; i++)
            {
                var from = ordered[i].Value;
                var to = i + 1 < ordered.Count ? ordered[i + 1].Value : Max;
                if (from < Min) from = Min;
                if (to > Max) to = Max;
                if (to > from) zones.Add((from, to, ordered[i].Color));
            }
            foreach (var zone in zones)
            {
                // range cannot be zero here: when Min equals Max, clipping leaves every span
                // empty, so no zone reaches this division.
                var a1 = (double)((zone.from - Min) / range);
                var a2 = (double)((zone.to - Min) / range);
                var angle1 = -180 + a1 * 180;
                var angle2 = -180 + a2 * 180;
                var arc = DescribeArc(cx, cy, r, angle1, angle2);
                __builder.OpenElement(7, "path");
                __builder.AddAttribute(8, "d", arc);
                __builder.AddAttribute(9, "fill", "none");
                __builder.AddAttribute(10, "stroke", zone.color);
                __builder.AddAttribute(11, "stroke-width", F(thickness));
                __builder.AddAttribute(12, "stroke-linecap", "butt");
                __builder.AddAttribute(13, "opacity", "0.28");
                __builder.CloseElement();
            }
        }
        else
        {
            // Subtle neutral track
            __builder.OpenElement(14, "path");
            __builder.AddAttribute(15, "d", trackPath);
            __builder.AddAttribute(16, "fill", "none");
            __builder.AddAttribute(17, "stroke", "var(--color-border-muted)");
            __builder.AddAttribute(18, "stroke-width", F(thickness));
            __builder.AddAttribute(19, "stroke-linecap", "butt");
            __builder.CloseElement();
        }

        // At zero the arc would start and end at the same point, so no value path is drawn.
        if (normalized > 0)
        {
            __builder.OpenElement(20, "path");
            __builder.AddAttribute(21, "d", valuePath);
            __builder.AddAttribute(22, "fill", "none");
            __builder.AddAttribute(23, "stroke", activeColor);
            __builder.AddAttribute(24, "stroke-width", F(thickness));
            __builder.AddAttribute(25, "stroke-linecap", "butt");
            __builder.AddAttribute(26, "class", "transition-all duration-500");
            __builder.CloseElement();
        }

        // Minor ticks around the arc
        if (ShowTicks)
        {
            for (int i = 0; i <= TickCount; i++)
            {
                var t = (double)i / TickCount;
                var angle = -180 + t * 180;
                // Ticks run from radius 120, just inside the band's outer edge at 121, out to 125.
                var a = PointOnCircle(cx, cy, r + thickness / 2 + 4, angle);
                var b = PointOnCircle(cx, cy, r + thickness / 2 - 1, angle);
                __builder.OpenElement(27, "line");
                __builder.AddAttribute(28, "x1", F(b.X));
                __builder.AddAttribute(29, "y1", F(b.Y));
                __builder.AddAttribute(30, "x2", F(a.X));
                __builder.AddAttribute(31, "y2", F(a.Y));
                __builder.AddAttribute(32, "stroke", "var(--color-text-faint)");
                __builder.AddAttribute(33, "stroke-width", "1");
                __builder.AddAttribute(34, "stroke-linecap", "round");
                __builder.CloseElement();
            }
        }

        if (prevAngle is double pa)
        {
            // The marker line runs from radius 123 to 131, clear of the band, with a 3-unit dot at
            // its outer end.
            var prevPos = PointOnCircle(cx, cy, r + thickness / 2 + 10, pa);
            var prevBase = PointOnCircle(cx, cy, r + thickness / 2 + 2, pa);
            __builder.OpenElement(35, "line");
            __builder.AddAttribute(36, "x1", F(prevBase.X));
            __builder.AddAttribute(37, "y1", F(prevBase.Y));
            __builder.AddAttribute(38, "x2", F(prevPos.X));
            __builder.AddAttribute(39, "y2", F(prevPos.Y));
            __builder.AddAttribute(40, "stroke", "var(--color-text-muted)");
            __builder.AddAttribute(41, "stroke-width", "2");
            __builder.AddAttribute(42, "stroke-linecap", "round");
            __builder.CloseElement();
            __builder.AddMarkupContent(43, @"
            ");
            __builder.OpenElement(44, "circle");
            __builder.AddAttribute(45, "cx", F(prevPos.X));
            __builder.AddAttribute(46, "cy", F(prevPos.Y));
            __builder.AddAttribute(47, "r", "3");
            __builder.AddAttribute(48, "fill", "var(--color-text-muted)");
            __builder.CloseElement();
        }

        if (ShowNeedle)
        {
            // The needle runs from the centre to needleTip; the two circles that follow form its
            // hub, a 7-unit disc with a 3-unit dot in the surface colour.
            __builder.OpenElement(49, "line");
            __builder.AddAttribute(50, "x1", F(cx));
            __builder.AddAttribute(51, "y1", F(cy));
            __builder.AddAttribute(52, "x2", F(needleTip.X));
            __builder.AddAttribute(53, "y2", F(needleTip.Y));
            __builder.AddAttribute(54, "stroke", "var(--color-text)");
            __builder.AddAttribute(55, "stroke-width", "3");
            __builder.AddAttribute(56, "stroke-linecap", "round");
            __builder.AddAttribute(57, "class", "transition-all duration-500");
            __builder.CloseElement();
            __builder.AddMarkupContent(58, @"
            ");
            __builder.OpenElement(59, "circle");
            __builder.AddAttribute(60, "cx", F(cx));
            __builder.AddAttribute(61, "cy", F(cy));
            __builder.AddAttribute(62, "r", "7");
            __builder.AddAttribute(63, "fill", "var(--color-text)");
            __builder.CloseElement();
            __builder.AddMarkupContent(64, @"
            ");
            __builder.OpenElement(65, "circle");
            __builder.AddAttribute(66, "cx", F(cx));
            __builder.AddAttribute(67, "cy", F(cy));
            __builder.AddAttribute(68, "r", "3");
            __builder.AddAttribute(69, "fill", "var(--color-surface-raised)");
            __builder.CloseElement();
        }

        // Bottom min/max tick labels (left/right of the base).
        // In the 180° layout, cy = 150: labels sit below the base.
        var baseY = cy + 18;
        // Min and Max labels sit under the two arc ends at x 40 and 260, y 170, below the base
        // line at y 150.
        __builder.AddContent(70, (MarkupString)$"<text x=\"{F(cx - r)}\" y=\"{F(baseY + 2)}\" text-anchor=\"middle\" class=\"text-[11px] fill-text-faint tabular-nums\">{FormatValue(Min)}</text>");
        __builder.AddMarkupContent(71, @"
        ");
        __builder.AddContent(72, (MarkupString)$"<text x=\"{F(cx + r)}\" y=\"{F(baseY + 2)}\" text-anchor=\"middle\" class=\"text-[11px] fill-text-faint tabular-nums\">{FormatValue(Max)}</text>");
        __builder.AddMarkupContent(73, @"

        ");
        // Big value text in the hollow center, pushed up above the base.
        var valueY = cy - 18;
        // The shown value is the clamped one, so an out-of-range Value displays as Min or Max.
        __builder.AddContent(74, (MarkupString)$"<text x=\"{F(cx)}\" y=\"{F(valueY)}\" text-anchor=\"middle\" class=\"text-[38px] font-bold fill-text tabular-nums\">{FormatValue(clampedValue)}</text>");
        // Unit is HTML-encoded because the surrounding markup is inserted raw.
        if (!string.IsNullOrEmpty(Unit))
        {
            // Unit sits on the base line, below the value text.
            __builder.AddContent(75, (MarkupString)$"<text x=\"{F(cx)}\" y=\"{F(cy)}\" text-anchor=\"middle\" class=\"text-[11px] fill-text-muted uppercase\" style=\"letter-spacing:0.12em;\">{System.Net.WebUtility.HtmlEncode(Unit)}</text>");
        }

        // Trend (% change vs previous period) rendered below the value.
        if (PreviousValue is { } previous)
        {
            // diff uses the clamped value but the unclamped previous value. Example: previous 60
            // and value 75 give diff 15 and ▲ 25.0%; a previous of 0 shows 0.0%, and equal values
            // count as up.
            var diff = clampedValue - previous;
            var pct = previous != 0 ? (double)(diff / previous) * 100 : 0;
            var up = diff >= 0;
            var tclr = up ? "var(--color-success)" : "var(--color-danger)";
            var arrow = up ? "▲" : "▼";
            var trendY = cy + 38;
            __builder.AddContent(76, (MarkupString)$"<text x=\"{F(cx)}\" y=\"{F(trendY)}\" text-anchor=\"middle\" class=\"text-[11px] font-semibold tabular-nums\" fill=\"{tclr}\">{arrow} {Math.Abs(pct):F1}%</text>");
        }

        __builder.CloseElement(); // svg

        // Footer label
        if (!string.IsNullOrEmpty(Label))
        {
            // Label goes in as text content, which Blazor encodes, unlike the raw markup strings
            // above.
            __builder.OpenElement(77, "p");
            __builder.AddAttribute(78, "class", "text-sm font-medium text-text -mt-1");
            __builder.AddContent(79, Label);
            __builder.CloseElement();
        }

        __builder.CloseElement(); // root div
    }

    /// <summary>
    /// Angles are in degrees with y pointing down: -180° gives (cx - r, cy), -90° gives (cx, cy -
    /// r) at the top, and 0° gives (cx + r, cy).
    /// </summary>
    private (double X, double Y) PointOnCircle(double cx, double cy, double r, double angleDeg)
    {
        var rad = angleDeg * Math.PI / 180.0;
        return (cx + r * Math.Cos(rad), cy + r * Math.Sin(rad));
    }

    private string DescribeArc(double cx, double cy, double r, double startAngle, double endAngle)
    {
        var (sx, sy) = PointOnCircle(cx, cy, r, startAngle);
        var (ex, ey) = PointOnCircle(cx, cy, r, endAngle);
        // Every call in this class spans at most 180°, so the large-arc flag stays 0; the full
        // track is exactly 180° from left to right.
        int largeArc = (endAngle - startAngle) > 180 ? 1 : 0;
        // Sweep flag = 1 because in screen coords with y-down, going from -180° (left) through
        // -90° (top) to 0° (right) is the clockwise direction (positive sweep).
        return $"M {F(sx)} {F(sy)} A {F(r)} {F(r)} 0 {largeArc} 1 {F(ex)} {F(ey)}";
    }

    /// <summary>
    /// Two decimals in invariant culture keep path data and coordinates independent of the current
    /// culture.
    /// </summary>
    private static string F(double v) => v.ToString("F2", System.Globalization.CultureInfo.InvariantCulture);

    /// <summary>
    /// Values of 1000 or more are shown in thousands with one decimal (2500 as 2.5k); smaller
    /// values are rounded to whole numbers.
    /// </summary>
    private static string FormatValue(decimal v) =>
        v >= 1000 ? $"{v / 1000:F1}k" : v.ToString("F0");
}
