/*
 * Holds one row of the PUB.muntyp table, which carries a bmf_type column just as Muntmf does.
 * Properties default to 0, false, 0m or string.Empty, so no member is null after construction.
 * Columns supplies the quoted, hyphenated database name for each property. MaxWidths lists a
 * character limit for every string property, but the class itself does not truncate or check
 * values against those limits.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
/// Debtors Balance Type Masterfile. (Balance Type Desciption File)
/// </summary>
[TableMetadata("PUB.muntyp", "inc", Description = @"Debtors Balance Type Masterfile. (Balance Type Desciption File)")]
internal class Muntyp
{

    public int bmf_type { get; set; } = 0;

    public string des_eng { get; set; } = string.Empty;

    public string des_afr { get; set; } = string.Empty;

    public int age_limit { get; set; } = 0;

    public int arrear_occur { get; set; } = 0;

    public int rpt_summ { get; set; } = 0;

    public string recon_hding { get; set; } = string.Empty;

    public int int_dt { get; set; } = 0;

    public int coll_dt { get; set; } = 0;

    /// <summary>
    /// my, mh_upd and tfr_bal are the only bool columns and default to false, so an unset row reads
    /// as all flags off.
    /// </summary>
    public bool my { get; set; } = false;

    public string dr_alloc { get; set; } = string.Empty;

    public string cr_alloc { get; set; } = string.Empty;

    public string rcpt_code { get; set; } = string.Empty;

    public bool mh_upd { get; set; } = false;

    public bool tfr_bal { get; set; } = false;

    public string dep_alloc { get; set; } = string.Empty;

    public int ext_dt { get; set; } = 0;

    public int trans_dt { get; set; } = 0;

    public int reb_dt { get; set; } = 0;

    /// <summary>
    /// kva_reb, kwh_reb and max_kwh are single decimals defaulting to 0m, not semicolon lists.
    /// </summary>
    public decimal kva_reb { get; set; } = 0m;

    public decimal kwh_reb { get; set; } = 0m;

    public decimal max_kwh { get; set; } = 0m;

    public string ext_alloc { get; set; } = string.Empty;

    public string trans_alloc { get; set; } = string.Empty;

    public string reb_alloc { get; set; } = string.Empty;

    public int install_dt { get; set; } = 0;

    public int moratorium { get; set; } = 0;

    public string row { get; set; } = string.Empty;

    public string dr_alloc_other { get; set; } = string.Empty;

    public string cr_gl_acct_no { get; set; } = string.Empty;

    /// <summary>
    /// Quoted column names, one per property; the double quotes let hyphenated names such as
    /// age-limit be used directly as SQL identifiers.
    /// </summary>
    internal static class Columns
    {
        public const string bmf_type = "\"bmf-type\"";

        public const string des_eng = "\"des-eng\"";

        public const string des_afr = "\"des-afr\"";

        public const string age_limit = "\"age-limit\"";

        public const string arrear_occur = "\"arrear-occur\"";

        public const string rpt_summ = "\"rpt-summ\"";

        public const string recon_hding = "\"recon-hding\"";

        public const string int_dt = "\"int-dt\"";

        public const string coll_dt = "\"coll-dt\"";

        public const string my = "\"my\"";

        public const string dr_alloc = "\"dr-alloc\"";

        public const string cr_alloc = "\"cr-alloc\"";

        public const string rcpt_code = "\"rcpt-code\"";

        public const string mh_upd = "\"mh-upd\"";

        public const string tfr_bal = "\"tfr-bal\"";

        public const string dep_alloc = "\"dep-alloc\"";

        public const string ext_dt = "\"ext-dt\"";

        public const string trans_dt = "\"trans-dt\"";

        public const string reb_dt = "\"reb-dt\"";

        public const string kva_reb = "\"kva-reb\"";

        public const string kwh_reb = "\"kwh-reb\"";

        public const string max_kwh = "\"max-kwh\"";

        public const string ext_alloc = "\"ext-alloc\"";

        public const string trans_alloc = "\"trans-alloc\"";

        public const string reb_alloc = "\"reb-alloc\"";

        public const string install_dt = "\"install-dt\"";

        public const string moratorium = "\"moratorium\"";

        public const string row = "\"row\"";

        public const string dr_alloc_other = "\"dr-alloc-other\"";

        public const string cr_gl_acct_no = "\"cr-gl-acct-no\"";
    }

    /// <summary>
    /// Character limits for the string columns, one constant for each string property; int, bool
    /// and decimal columns have no entry. A caller storing a des_eng longer than 60 characters must
    /// shorten it itself, since nothing in Muntyp enforces these numbers.
    /// </summary>
    internal static class MaxWidths
    {

        public const int des_eng = 60;

        public const int des_afr = 60;

        public const int recon_hding = 24;

        public const int dr_alloc = 24;

        public const int cr_alloc = 24;

        /// <summary>
        /// rcpt_code allows only 6 characters, far fewer than the 24 used by most allocation and
        /// account columns.
        /// </summary>
        public const int rcpt_code = 6;

        public const int dep_alloc = 24;

        public const int ext_alloc = 24;

        public const int trans_alloc = 24;

        public const int reb_alloc = 24;

        public const int row = 4;

        /// <summary>
        /// dr_alloc_other is the widest string here at 260 characters, against 24 for dr_alloc.
        /// </summary>
        public const int dr_alloc_other = 260;

        public const int cr_gl_acct_no = 24;
    }
}
