/*
 * Maps a PUB.proaut row holding type, user, password and access strings, an expiry date, an int
 * expiry period, an effective date, and the aut_email and aut_cell strings.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun
{
    /// <summary>
    /// Authority. (Authority )
    /// </summary>
    [TableMetadata("PUB.proaut", "promun", Description = "Authority. (Authority )")]
    internal class Proaut
    {
        public string aut_type { get; set; } = string.Empty;
        public string aut_user { get; set; } = string.Empty;
        public string aut_pass { get; set; } = string.Empty;
        /// <summary>
        /// Both DateTime fields, aut_exp_date and eff_date, start at DateTime.MinValue. An unset
        /// date therefore sorts before any real one.
        /// </summary>
        public DateTime aut_exp_date { get; set; } = DateTime.MinValue;
        public int aut_exp_period { get; set; }
        public string aut_access { get; set; } = string.Empty;
        public DateTime eff_date { get; set; } = DateTime.MinValue;
        public string aut_email { get; set; } = string.Empty;
        public string aut_cell { get; set; } = string.Empty;

		/// <summary>
		/// Every constant turns underscores into hyphens, so aut_exp_period becomes
		/// "aut-exp-period".
		/// </summary>
		internal static class Columns
	    {
			public const string aut_type = "\"aut-type\"";
		    public const string aut_user = "\"aut-user\"";
		    public const string aut_pass = "\"aut-pass\"";
		    public const string aut_exp_date = "\"aut-exp-date\"";
		    public const string aut_exp_period = "\"aut-exp-period\"";
		    public const string aut_access = "\"aut-access\"";
		    public const string eff_date = "\"eff-date\"";
		    public const string aut_email = "\"aut-email\"";
		    public const string aut_cell = "\"aut-cell\"";
	    }
	}
}
