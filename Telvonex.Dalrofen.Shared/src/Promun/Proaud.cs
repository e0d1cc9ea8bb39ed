/*
 * Maps a PUB.proaud audit row with the same twenty-field shape as the other audit entities. The
 * exception is that the before and after properties are capitalised here as Before and After.
 * Strings start empty, the audit date starts at DateTime.MinValue, and the key/description pairs
 * are listed in numeric order. The nested Columns class holds the quoted column names.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun
{
    /// <summary>
    /// Promun Audit File. (Audit file for Promun Database)
    /// </summary>
    [TableMetadata("PUB.proaud", "promun", Description = "Promun Audit File. (Audit file for Promun Database)")]
    internal class Proaud
    {
        public bool extracted { get; set; }
        public string action { get; set; } = string.Empty;
        /// <summary>
        /// This property is capitalised, so code written against the lower-case after of the other
        /// audit entities will not compile against this class.
        /// </summary>
        public string After { get; set; } = string.Empty;
        public DateTime aud_date { get; set; } = DateTime.MinValue;
        public string aud_field { get; set; } = string.Empty;
        public string aud_time { get; set; } = string.Empty;
        public string Before { get; set; } = string.Empty;
        public string pass_code { get; set; } = string.Empty;
        public string program { get; set; } = string.Empty;
        public string aud_file { get; set; } = string.Empty;
        /// <summary>
        /// Unlike the other audit entities, key1 comes directly before key1desc here.
        /// </summary>
        public string key1 { get; set; } = string.Empty;
        public string key1desc { get; set; } = string.Empty;
        public string key2 { get; set; } = string.Empty;
        public string key2desc { get; set; } = string.Empty;
        public string key3 { get; set; } = string.Empty;
        public string key3desc { get; set; } = string.Empty;
        public string key4 { get; set; } = string.Empty;
        public string key4desc { get; set; } = string.Empty;
        public string key5 { get; set; } = string.Empty;
        public string key5desc { get; set; } = string.Empty;

		internal static class Columns
	    {
			public const string action = "\"action\"";
		    /// <summary>
		    /// Because the name is quoted, its case stays exactly "After" in any SQL built from it.
		    /// </summary>
		    public const string After = "\"After\"";
		    public const string aud_date = "\"aud-date\"";
		    public const string aud_field = "\"aud-field\"";
		    public const string aud_time = "\"aud-time\"";
		    public const string Before = "\"Before\"";
		    public const string extracted = "\"extracted\"";
		    public const string pass_code = "\"pass-code\"";
		    public const string program = "\"program\"";
		    public const string aud_file = "\"aud-file\"";
		    public const string key1 = "\"key1\"";
		    public const string key1desc = "\"key1desc\"";
		    public const string key2 = "\"key2\"";
		    public const string key2desc = "\"key2desc\"";
		    public const string key3 = "\"key3\"";
		    public const string key3desc = "\"key3desc\"";
		    public const string key4 = "\"key4\"";
		    public const string key4desc = "\"key4desc\"";
		    public const string key5 = "\"key5\"";
		    public const string key5desc = "\"key5desc\"";
	    }
	}
}
