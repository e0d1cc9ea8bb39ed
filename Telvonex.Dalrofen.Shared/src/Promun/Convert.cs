/*
 * Maps a PUB.Convert row to eight generic string columns, f1 to f8. Each starts as an empty
 * string, so a new instance never holds null.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun
{
    [TableMetadata("PUB.Convert", "promun", Description = "Temporary Convert")]
    internal class Convert
    {
        public string f1 { get; set; } = string.Empty;
        public string f2 { get; set; } = string.Empty;
        public string f3 { get; set; } = string.Empty;
        public string f4 { get; set; } = string.Empty;
        public string f5 { get; set; } = string.Empty;
        public string f6 { get; set; } = string.Empty;
        public string f7 { get; set; } = string.Empty;
        public string f8 { get; set; } = string.Empty;

		/// <summary>
		/// These quoted names match the property names exactly, because none of them contains an
		/// underscore that would become a hyphen.
		/// </summary>
		internal static class Columns
	    {
			public const string f1 = "\"f1\"";
		    public const string f2 = "\"f2\"";
		    public const string f3 = "\"f3\"";
		    public const string f4 = "\"f4\"";
		    public const string f5 = "\"f5\"";
		    public const string f6 = "\"f6\"";
		    public const string f7 = "\"f7\"";
		    public const string f8 = "\"f8\"";
	    }
	}
}
