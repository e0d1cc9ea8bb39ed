/*
 * Maps a PUB.procur currency row holding a code, a description, a base string, a decimal rate and
 * a date. The nested Columns class gives quoted names, and MaxWidths gives width constants.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun
{
    /// <summary>
    /// Promun currencies
    /// </summary>
    [TableMetadata("PUB.procur", "promun", Description = "Promun currencies")]
    internal class Procur
    {
        public string cur_code { get; set; } = string.Empty;
        public string description { get; set; } = string.Empty;
        /// <summary>
        /// The @ prefix allows the keyword base as a property name. Its column constant is plain
        /// "base", and its width is 2.
        /// </summary>
        public string @base { get; set; } = string.Empty;
        public decimal rate { get; set; }
        public DateTime date { get; set; } = DateTime.MinValue;

		internal static class Columns
	    {
			public const string cur_code = "\"cur-code\"";
		    public const string description = "\"description\"";
		    public const string @base = "\"base\"";
		    public const string rate = "\"rate\"";
		    public const string date = "\"date\"";
	    }

		internal static class MaxWidths
	    {
			public const int cur_code = 12;
		    public const int description = 60;
		    public const int @base = 2;
		    public const int reporting = 16;
	    }
	}
}
