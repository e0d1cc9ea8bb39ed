/*
 * Maps a PUB.onlaud row for one online transaction together with its audit data. It holds a
 * decimal account and decimal amounts; an integer type, tariff, sequence and transaction number; a
 * transaction date; reference text; and the audit date, time, system, code and period. Property
 * names use underscores, and the nested Columns class gives the quoted, hyphenated equivalents.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun
{
    /// <summary>
    /// Online Transaction Audit File
    /// </summary>
    [TableMetadata("PUB.onlaud", "promun", Description = "Online Transaction Audit File")]
    internal class Onlaud
    {
        /// <summary>
        /// The account is a decimal here, not a string or an int, so it compares numerically.
        /// </summary>
        public decimal acc { get; set; }
        public decimal amt { get; set; }
        public int bmf_type { get; set; }
        /// <summary>
        /// dt is an int. The DateTime values of this row are held in tr_date and aud_date.
        /// </summary>
        public int dt { get; set; }
        public bool me_ind { get; set; }
        /// <summary>
        /// The @ prefix lets the C# keyword ref serve as a property name. Its column constant is
        /// plain "ref".
        /// </summary>
        public string @ref { get; set; } = string.Empty;
        public string ref_id { get; set; } = string.Empty;
        public int seq_no { get; set; }
        public int tarif { get; set; }
        public DateTime tr_date { get; set; } = DateTime.MinValue;
        public int tr_no { get; set; }
        public decimal vat_amt { get; set; }
        public DateTime aud_date { get; set; } = DateTime.MinValue;
        /// <summary>
        /// Held as text, apart from the DateTime in aud_date.
        /// </summary>
        public string aud_time { get; set; } = string.Empty;
        public bool printed { get; set; }
        public string aud_system { get; set; } = string.Empty;
        public string aud_code { get; set; } = string.Empty;
        public int aud_period { get; set; }
        public string descrip { get; set; } = string.Empty;
        public string src { get; set; } = string.Empty;

		internal static class Columns
	    {
			public const string acc = "\"acc\"";
		    public const string amt = "\"amt\"";
		    public const string bmf_type = "\"bmf-type\"";
		    public const string dt = "\"dt\"";
		    public const string me_ind = "\"me-ind\"";
		    public const string @ref = "\"ref\"";
		    public const string ref_id = "\"ref-id\"";
		    public const string seq_no = "\"seq-no\"";
		    public const string tarif = "\"tarif\"";
		    public const string tr_date = "\"tr-date\"";
		    public const string tr_no = "\"tr-no\"";
		    public const string vat_amt = "\"vat-amt\"";
		    public const string aud_date = "\"aud-date\"";
		    public const string aud_time = "\"aud-time\"";
		    public const string printed = "\"printed\"";
		    public const string aud_system = "\"aud-system\"";
		    public const string aud_code = "\"aud-code\"";
		    public const string aud_period = "\"aud-period\"";
		    public const string descrip = "\"descrip\"";
		    public const string src = "\"src\"";
	    }
	}
}
