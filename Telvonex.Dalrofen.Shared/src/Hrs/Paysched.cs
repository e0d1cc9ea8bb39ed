/*
 * Maps PUB.paysched rows: an s_date, a string crse_code, an int crse_trainer and a string v_code,
 * defaulting to DateTime.MinValue, empty or 0, with Columns providing the quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Schedule file for training.
/// </summary>
[TableMetadata("PUB.paysched", schema: "hrs", Description = "Schedule file for training.")]
internal class Paysched
{
    public DateTime s_date { get; set; } = DateTime.MinValue;

    public string crse_code { get; set; } = string.Empty;

    public int crse_trainer { get; set; } = 0;

    public string v_code { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string s_date = "\"s-date\"";
        public const string crse_code = "\"crse-code\"";
        public const string crse_trainer = "\"crse-trainer\"";
        public const string v_code = "\"v-code\"";
    }
}
