/*
 * Holds one row of PUB.payqtf in the hrs schema: an int code with its description, plus
 * nqf_rating, nqf_sub_frame, qual_id and qual_field, each defaulting to 0 or an empty string.
 * Columns pairs each property with its quoted, hyphenated column name for use in SQL text.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// payqtf. (Qualification table)
/// </summary>
[TableMetadata("PUB.payqtf", schema: "hrs", Description = "payqtf. (Qualification table)")]
internal class Payqtf
{
    public int code { get; set; } = 0;

    public string description { get; set; } = string.Empty;

    public int nqf_rating { get; set; } = 0;

    public string nqf_sub_frame { get; set; } = string.Empty;

    public int qual_id { get; set; } = 0;

    public int qual_field { get; set; } = 0;

    internal static class Columns
    {
        public const string code = "\"code\"";
        public const string description = "\"description\"";
        public const string nqf_rating = "\"nqf-rating\"";
        public const string nqf_sub_frame = "\"nqf-sub-frame\"";
        public const string qual_id = "\"qual-id\"";
        public const string qual_field = "\"qual-field\"";
    }
}
