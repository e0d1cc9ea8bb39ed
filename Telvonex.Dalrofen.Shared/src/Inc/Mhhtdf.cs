/*
 * Holds one row of the PUB.mhhtdf table, with the nested Columns class giving each column as a
 * quoted SQL identifier under its property's name.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>Loan Fee Transaction File</summary>
[TableMetadata("PUB.mhhtdf", "inc", Description = "Loan Fee Transaction File")]
internal class Mhhtdf
{
    public int company { get; set; }
    public int scheme { get; set; }
    public int appl_num { get; set; }
    public int seq_no { get; set; }
    public DateTime tr_date { get; set; } = DateTime.MinValue;
    public string @ref { get; set; } = string.Empty;
    public int dt { get; set; }
    public string descr { get; set; } = string.Empty;
    public decimal amt { get; set; }
    public string signon { get; set; } = string.Empty;
    public string prog { get; set; } = string.Empty;
    /// <summary>
    /// amend_date, like tr_date, defaults to DateTime.MinValue, so an unset date reads as that
    /// value rather than null.
    /// </summary>
    public DateTime amend_date { get; set; } = DateTime.MinValue;
    public int amend_time { get; set; }
    public string amend_user { get; set; } = string.Empty;
    public string curr_code { get; set; } = string.Empty;
    public decimal xchg_rate { get; set; }
    public decimal curr_amount { get; set; }

    /// <summary>
    /// The constants are in a different order from the properties (dt comes before ref), which does
    /// not matter because each is used by name. The last three column names keep their underscores,
    /// curr_code rather than curr-code, so they cannot be built from the property name by turning
    /// underscores into hyphens.
    /// </summary>
    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string scheme = "\"scheme\"";
        public const string appl_num = "\"appl-num\"";
        public const string seq_no = "\"seq-no\"";
        public const string tr_date = "\"tr-date\"";
        public const string dt = "\"dt\"";
        public const string @ref = "\"ref\"";
        public const string descr = "\"descr\"";
        public const string amt = "\"amt\"";
        public const string signon = "\"signon\"";
        public const string prog = "\"prog\"";
        public const string amend_date = "\"amend-date\"";
        public const string amend_time = "\"amend-time\"";
        public const string amend_user = "\"amend-user\"";
        public const string curr_code = "\"curr_code\"";
        public const string xchg_rate = "\"xchg_rate\"";
        public const string curr_amount = "\"curr_amount\"";
    }
}
