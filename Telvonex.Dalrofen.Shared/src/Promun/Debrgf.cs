/*
 * Maps a PUB.debrgf row holding a region code, a description, and two decimal VAT values next to
 * an effective date.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun
{
    [TableMetadata("PUB.debrgf", "promun", Description = "Region Masterfile")]
    internal class Debrgf
    {
        public string region_code { get; set; } = string.Empty;
        public string descrip { get; set; } = string.Empty;
        public decimal curr_vat { get; set; }
        /// <summary>
        /// An unset date is DateTime.MinValue rather than null, so a missing date has to be
        /// detected by comparing against that value.
        /// </summary>
        public DateTime effect_date { get; set; } = DateTime.MinValue;
        public decimal prev_vat { get; set; }

		internal static class Columns
	    {
			public const string region_code = "\"region-code\"";
		    public const string descrip = "\"descrip\"";
		    public const string curr_vat = "\"curr-vat\"";
		    public const string prev_vat = "\"prev-vat\"";
		    public const string effect_date = "\"effect-date\"";
	    }
	}
}
