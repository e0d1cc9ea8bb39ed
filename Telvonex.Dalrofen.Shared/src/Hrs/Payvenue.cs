/*
 * Maps PUB.payvenue rows: an int v_maxno and the strings v_desc and v_code, with Columns giving
 * the quoted column names. Paysched.v_code is also a string.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Venue File for Training Courses.
/// </summary>
[TableMetadata("PUB.payvenue", schema: "hrs", Description = "Venue File for Training Courses.")]
internal class Payvenue
{
    public int v_maxno { get; set; } = 0;

    public string v_desc { get; set; } = string.Empty;

    public string v_code { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string v_desc = "\"v-desc\"";
        public const string v_code = "\"v-code\"";
        public const string v_maxno = "\"v-maxno\"";
    }
}
