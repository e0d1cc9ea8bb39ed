/*
 * Maps a PUB.passwrd row that pairs a pass code with a password string and a creation date.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun
{
    /// <summary>
    /// password. (Used passwords)
    /// </summary>
    [TableMetadata("PUB.passwrd", "promun", Description = "password. (Used passwords)")]
    internal class Passwrd
    {
        public string pass_code { get; set; } = string.Empty;
        public string pass_word { get; set; } = string.Empty;
        /// <summary>
        /// An unset creation date is DateTime.MinValue, not null.
        /// </summary>
        public DateTime create_date { get; set; } = DateTime.MinValue;

		/// <summary>
		/// Each name replaces its underscore with a hyphen.
		/// </summary>
		internal static class Columns
	    {
			public const string pass_code = "\"pass-code\"";
		    public const string pass_word = "\"pass-word\"";
		    public const string create_date = "\"create-date\"";
	    }
	}
}
