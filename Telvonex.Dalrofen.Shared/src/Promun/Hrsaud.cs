/*
 * Maps a PUB.hrsaud audit row with the same twenty properties and column names as Exdaud and
 * Incaud. These are an extracted flag, an action, before and after values for aud_field, the audit
 * date with a separate text time, a pass code, a program, aud_file, and five key/description
 * pairs. Strings default to empty and the date defaults to DateTime.MinValue. The nested Columns
 * class turns each underscore name into its quoted, hyphenated form.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun
{
    /// <summary>
    /// Human Resources Audit File. (Audit File (hrs database) )
    /// </summary>
    [TableMetadata("PUB.hrsaud", "promun", Description = "Human Resources Audit File. (Audit File (hrs database) )")]
    internal class Hrsaud
    {
        public bool extracted { get; set; }
        public string action { get; set; } = string.Empty;
        public string after { get; set; } = string.Empty;
        /// <summary>
        /// A date that was never assigned reads as DateTime.MinValue, so a missing date shows as
        /// that value rather than null.
        /// </summary>
        public DateTime aud_date { get; set; } = DateTime.MinValue;
        public string aud_field { get; set; } = string.Empty;
        public string aud_time { get; set; } = string.Empty;
        public string before { get; set; } = string.Empty;
        public string pass_code { get; set; } = string.Empty;
        public string program { get; set; } = string.Empty;
        public string aud_file { get; set; } = string.Empty;
        public string key1desc { get; set; } = string.Empty;
        public string key2 { get; set; } = string.Empty;
        public string key2desc { get; set; } = string.Empty;
        public string key3 { get; set; } = string.Empty;
        public string key3desc { get; set; } = string.Empty;
        public string key4 { get; set; } = string.Empty;
        public string key4desc { get; set; } = string.Empty;
        public string key1 { get; set; } = string.Empty;
        public string key5desc { get; set; } = string.Empty;
        public string key5 { get; set; } = string.Empty;

		/// <summary>
		/// Five names gain a hyphen: aud_date, aud_field, aud_time, pass_code and aud_file. The key
		/// and desc names pass through unchanged apart from quoting, so key2desc becomes
		/// "key2desc".
		/// </summary>
		internal static class Columns
	    {
			public const string action = "\"action\"";
		    public const string after = "\"after\"";
		    public const string aud_date = "\"aud-date\"";
		    public const string aud_field = "\"aud-field\"";
		    public const string aud_time = "\"aud-time\"";
		    public const string before = "\"before\"";
		    public const string extracted = "\"extracted\"";
		    public const string pass_code = "\"pass-code\"";
		    public const string program = "\"program\"";
		    public const string aud_file = "\"aud-file\"";
		    public const string key1desc = "\"key1desc\"";
		    public const string key2 = "\"key2\"";
		    public const string key2desc = "\"key2desc\"";
		    public const string key3 = "\"key3\"";
		    public const string key3desc = "\"key3desc\"";
		    public const string key4 = "\"key4\"";
		    public const string key4desc = "\"key4desc\"";
		    public const string key1 = "\"key1\"";
		    public const string key5desc = "\"key5desc\"";
		    public const string key5 = "\"key5\"";
	    }
	}
}
