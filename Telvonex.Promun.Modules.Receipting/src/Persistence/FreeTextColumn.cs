using System.Text;

namespace Telvonex.Dalrofen.Modules.Receipting.Persistence;

/// <summary>
/// Fits free text into a Dalrofen column whose width is a byte count, not a
/// character count.
///
/// <para>
/// Truncation happens on scalar-value boundaries, so the result never ends in a
/// partial character and stays valid UTF-8.
/// </para>
/// </summary>
internal static class FreeTextColumn
{
    /// <summary>
    /// The largest prefix of <paramref name="value"/> whose UTF-8 encoding is
    /// <paramref name="maxWidth"/> bytes or fewer.
    /// </summary>
    public static string Fit(string value, int maxWidth)
    {
        if (string.IsNullOrEmpty(value)) return string.Empty;

        if (Encoding.UTF8.GetByteCount(value) <= maxWidth) return value;

        var bytes = 0;
        var chars = 0;

        // EnumerateRunes() rather than testing surrogate boundaries by hand.
        foreach (var rune in value.EnumerateRunes())
        {
            // Stops at the first scalar that would overflow, so no later, shorter character is
            // taken out of order.
            if (bytes + rune.Utf8SequenceLength > maxWidth) break;

            bytes += rune.Utf8SequenceLength;
            // Counts UTF-16 units, since a rune outside the BMP takes two chars; for example, an
            // emoji adds 4 bytes but 2 chars.
            chars += rune.Utf16SequenceLength;
        }

        // chars always ends on a rune boundary, so the slice never splits a surrogate pair.
        return value[..chars];
    }
}
