/*
 * Holds the general income parameters read from PUB.inccof. Most of them are flags, rates and
 * counters, and there are two derived list views. The mun_weight and mun_bmf_ord columns are
 * stored as semicolon-separated text. mun_weightValues and mun_bmf_ordValues parse that text into
 * integer lists each time they are read, and they turn any piece they cannot parse into 0. Columns
 * supplies the quoted column name for each stored property but not for the two derived lists,
 * because those have no column.
 */
using System.Linq;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
/// Income General Parameters File. (Income Control File)
/// </summary>
[TableMetadata("PUB.inccof", "inc", Description = "Income General Parameters File. (Income Control File)")]
internal class Inccof
{
    public decimal mun_rt_int { get; set; }
    /// <summary>
    /// Raw semicolon-separated text as stored; read mun_weightValues for the parsed integers
    /// instead of splitting it again.
    /// </summary>
    public string mun_weight { get; set; } = string.Empty;
    public decimal mun_ew_int { get; set; }
    public decimal mun_mh_int { get; set; }
    public decimal mun_min_amt { get; set; }
    public bool mun_take_on { get; set; }
    public int mun_rt_type { get; set; }
    public bool mun_cdv { get; set; }
    public int mun_modulus { get; set; }
    public bool mun_gl_iface { get; set; }
    public bool mun_fut_rnd { get; set; }
    public bool mun_mh_audit { get; set; }
    public bool mun_cmf_aud { get; set; }
    public string mun_bnk_acc { get; set; } = string.Empty;
    public int mh_hse_val { get; set; }
    public bool mun_all_arr { get; set; }
    public int mun_resid_cr { get; set; }
    public string mun_bmf_ord { get; set; } = string.Empty;
    public string mun_vat_prov { get; set; } = string.Empty;
    public string mun_vat_cred { get; set; } = string.Empty;
    public bool mun_mult_bas { get; set; }
    public bool mun_raise_rt { get; set; }
    public bool mun_raise_ew { get; set; }
    public bool mun_raise_av { get; set; }
    public bool mun_raise_sv { get; set; }
    public int mun_upd_no { get; set; }
    public bool mun_cum_cons { get; set; }
    public bool mun_meter_hist { get; set; }
    public int mun_no_instals { get; set; }
    public int mun_gl_seq_no { get; set; }
    public bool mun_gl_online { get; set; }
    public int company { get; set; }
    public int mun_cut_slip_dt { get; set; }
    public int mun_cut_dt { get; set; }
    public int mun_rt_instal { get; set; }
    public bool prs { get; set; }
    public decimal int_prime { get; set; }

    /// <summary>
    /// The list is rebuilt on each access, so changing it never alters mun_weight. Null or empty
    /// text gives an empty list. RemoveEmptyEntries drops empty pieces between adjacent semicolons,
    /// and each remaining piece becomes 0 when it is whitespace, "?" or not an int. For example,
    /// "3;?;;x;12" splits into 3, ?, x and 12 and yields [3, 0, 0, 12]. A piece like " 5" survives
    /// the split and still becomes 5, since int.TryParse allows surrounding spaces.
    /// </summary>
    public System.Collections.Generic.List<int> mun_weightValues =>
        string.IsNullOrEmpty(mun_weight)
            ? new System.Collections.Generic.List<int>()
            : [.. mun_weight.Split(';', System.StringSplitOptions.RemoveEmptyEntries).
                Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out var val) ? val : 0)];

    /// <summary>
    /// Same rule as mun_weightValues, applied to mun_bmf_ord: "2;1;3" becomes [2, 1, 3] and "2;?"
    /// becomes [2, 0]. Unparsable pieces turn into 0 instead of vanishing, so list positions follow
    /// the stored text except where empty pieces were dropped.
    /// </summary>
    public System.Collections.Generic.List<int> mun_bmf_ordValues =>
        string.IsNullOrEmpty(mun_bmf_ord)
            ? new System.Collections.Generic.List<int>()
            : [.. mun_bmf_ord.Split(';', System.StringSplitOptions.RemoveEmptyEntries).
                Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out var val) ? val : 0)];

    /// <summary>
    /// Database column names for the inccof table.
    /// </summary>
    internal static class Columns
    {
        public const string mun_rt_int = @"""mun-rt-int""";
        public const string mun_ew_int = @"""mun-ew-int""";
        public const string mun_mh_int = @"""mun-mh-int""";
        public const string mun_min_amt = @"""mun-min-amt""";
        public const string mun_take_on = @"""mun-take-on""";
        public const string mun_rt_type = @"""mun-rt-type""";
        public const string mun_cdv = @"""mun-cdv""";
        public const string mun_modulus = @"""mun-modulus""";
        /// <summary>
        /// This is the stored text column; the parsed lists built from it have no column of their
        /// own.
        /// </summary>
        public const string mun_weight = @"""mun-weight""";
        public const string mun_gl_iface = @"""mun-gl-iface""";
        public const string mun_fut_rnd = @"""mun-fut-rnd""";
        public const string mun_mh_audit = @"""mun-mh-audit""";
        public const string mun_cmf_aud = @"""mun-cmf-aud""";
        public const string mun_bnk_acc = @"""mun-bnk-acc""";
        public const string mh_hse_val = @"""mh-hse-val""";
        public const string mun_all_arr = @"""mun-all-arr""";
        public const string mun_resid_cr = @"""mun-resid-cr""";
        public const string mun_bmf_ord = @"""mun-bmf-ord""";
        public const string mun_vat_prov = @"""mun-vat-prov""";
        public const string mun_vat_cred = @"""mun-vat-cred""";
        public const string mun_mult_bas = @"""mun-mult-bas""";
        public const string mun_raise_rt = @"""mun-raise-rt""";
        public const string mun_raise_ew = @"""mun-raise-ew""";
        public const string mun_raise_av = @"""mun-raise-av""";
        public const string mun_raise_sv = @"""mun-raise-sv""";
        public const string mun_upd_no = @"""mun-upd-no""";
        public const string mun_cum_cons = @"""mun-cum-cons""";
        public const string mun_meter_hist = @"""mun-meter-hist""";
        public const string mun_no_instals = @"""mun-no-instals""";
        public const string mun_gl_seq_no = @"""mun-gl-seq-no""";
        public const string mun_gl_online = @"""mun-gl-online""";
        public const string company = @"""company""";
        public const string mun_cut_slip_dt = @"""mun-cut-slip-dt""";
        public const string mun_cut_dt = @"""mun-cut-dt""";
        public const string mun_rt_instal = @"""mun-rt-instal""";
        public const string prs = @"""prs""";
        public const string int_prime = @"""int-prime""";
    }
}
