using System.Globalization;

namespace Telvonex.Axiom.Components.Theme;

public sealed record AccentTokens(string Accent, string AccentHover, string AccentMuted, string AccentContrast);

/// <summary>Derives the accent CSS tokens from one brand colour (#rgb or #rrggbb).</summary>
public static class ColorUtils
{
    public static AccentTokens DeriveAccentTokens(string hex, bool isDark)
    {
        var h = hex.Trim().TrimStart('#');
        if (h.Length == 3) h = string.Concat(h.Select(c => new string(c, 2)));
        int r = int.Parse(h[..2], NumberStyles.HexNumber), g = int.Parse(h[2..4], NumberStyles.HexNumber), b = int.Parse(h[4..6], NumberStyles.HexNumber);

        // Hover moves towards white on dark backgrounds and towards black on light ones.
        int Shift(int c) => isDark ? c + (255 - c) * 15 / 100 : c * 85 / 100;
        var luminance = (0.2126 * r + 0.7152 * g + 0.0722 * b) / 255;

        return new AccentTokens(
            $"#{r:x2}{g:x2}{b:x2}",
            $"#{Shift(r):x2}{Shift(g):x2}{Shift(b):x2}",
            $"rgba({r},{g},{b},{(isDark ? "0.25" : "0.15")})",
            luminance > 0.55 ? "#000000" : "#ffffff");
    }
}
