/*
 * Describes one row of PUB.payhouse in the hrs group: a string house_code with a category, rent,
 * erf, street number and name, and an occupant count. Each column is named in Columns with quotes
 * and hyphens. house_code is also a column of Payhsocc.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.payhouse", "hrs", Description = "Housing Administration File")]
internal class Payhouse
{
    public string house_code { get; set; } = string.Empty;
    public int hse_category { get; set; }
    public decimal hse_rent { get; set; }
    /// <summary>
    /// hse_erf and hse_street_no are strings, so leading zeros or letters in them are kept.
    /// </summary>
    public string hse_erf { get; set; } = string.Empty;
    public string hse_street_no { get; set; } = string.Empty;
    public string hse_street_name { get; set; } = string.Empty;
    public int hse_num_occs { get; set; }

    internal static class Columns
    {
        public const string house_code = "\"house-code\"";
        public const string hse_category = "\"hse-category\"";
        public const string hse_rent = "\"hse-rent\"";
        public const string hse_erf = "\"hse-erf\"";
        public const string hse_street_no = "\"hse-street-no\"";
        public const string hse_street_name = "\"hse-street-name\"";
        public const string hse_num_occs = "\"hse-num-occs\"";
    }

}
