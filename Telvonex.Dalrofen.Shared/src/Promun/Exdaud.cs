/*
 * Maps a PUB.exdaud audit row. It holds an extracted flag, an action, before and after text for
 * the field named in aud_field, a date with a separate text time, a pass code, a program, a file
 * name, and five key/description string pairs. Every string starts empty and the date starts at
 * DateTime.MinValue, so a fresh instance contains no nulls. The nested Columns class gives the
 * quoted, hyphenated column name for each property.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun
{
    /// <summary>
    /// Expenditure Audit File. (Audit File (exd database) )
    /// </summary>
    [TableMetadata("PUB.exdaud", "promun", Description = "Expenditure Audit File. (Audit File (exd database) )")]
    internal class Exdaud
    {
        /// <summary>
        /// Defaults to false on a new instance.
        /// </summary>
        public bool extracted { get; set; }
        public string action { get; set; } = string.Empty;
        public string after { get; set; } = string.Empty;
        public DateTime aud_date { get; set; } = DateTime.MinValue;
        public string aud_field { get; set; } = string.Empty;
        /// <summary>
        /// The time is held as text, separate from the DateTime in aud_date.
        /// </summary>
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
        /// <summary>
        /// key1 is declared after key4desc rather than at the head of the key list. Columns repeats
        /// that order, so pair a property with its constant by name, not by position.
        /// </summary>
        public string key1 { get; set; } = string.Empty;
        public string key5desc { get; set; } = string.Empty;
        public string key5 { get; set; } = string.Empty;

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
