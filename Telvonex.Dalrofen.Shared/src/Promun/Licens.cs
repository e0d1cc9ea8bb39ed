/*
 * Maps a PUB.licens row holding a company code, a due date, two int counters named ma_per and
 * mths, and an agent string.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun
{
    /// <summary>
    /// Promun License File. (User License File)
    /// </summary>
    [TableMetadata("PUB.licens", "promun", Description = "Promun License File. (User License File)")]
    internal class Licens
    {
        public string co_code { get; set; } = string.Empty;
        /// <summary>
        /// Defaults to DateTime.MinValue, so an unset due date compares earlier than any real date.
        /// </summary>
        public DateTime due_date { get; set; } = DateTime.MinValue;
        public int ma_per { get; set; }
        public string agent { get; set; } = string.Empty;
        public int mths { get; set; }

		/// <summary>
		/// Three names gain a hyphen: co-code, due-date and ma-per. The names agent and mths are
		/// only quoted.
		/// </summary>
		internal static class Columns
	    {
			public const string co_code = "\"co-code\"";
		    public const string due_date = "\"due-date\"";
		    public const string ma_per = "\"ma-per\"";
		    public const string agent = "\"agent\"";
		    public const string mths = "\"mths\"";
	    }
	}
}
