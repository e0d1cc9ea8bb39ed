/*
 * Holds one PUB.munthf row that carries the Muntdf transaction fields under the same column names
 * and adds more, among them period, audit, link_no and the curr_code, xchg_rate and curr_amount
 * trio. Columns gives each quoted database name, and MaxWidths gives the text limits, some of
 * which are tighter than Muntdf's.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
///     Debtors History File — internal table.
/// </summary>
[TableMetadata("PUB.munthf", "inc", Description = "Debtors History File. (Consumers History File)")]
internal class Munthf
{
    public decimal   acc           { get; set; }
    public DateTime  tr_date       { get; set; } = DateTime.MinValue;
    public int       seq_no        { get; set; }
    public int       dt            { get; set; }
    public string    @ref          { get; set; } = string.Empty;
    public string    ref_id        { get; set; } = string.Empty;
    public decimal   amt           { get; set; }
    public bool      me_ind        { get; set; }
    public int       batch_no      { get; set; }
    public int       tr_no         { get; set; }
    public int       bmf_type      { get; set; }
    public int       stat_seq      { get; set; }
    public int       tarif         { get; set; }
    public decimal   vat_amt       { get; set; }
    public int       period        { get; set; }
    public int       led_seq_no    { get; set; }
    public decimal   gl_acct_no    { get; set; }
    public string    prog          { get; set; } = string.Empty;
    public string    login_code    { get; set; } = string.Empty;
    public string    signon        { get; set; } = string.Empty;
    /// <summary>
    /// audit is a bool, so a row built in code reads false until it is set.
    /// </summary>
    public bool      audit         { get; set; }
    public int       company       { get; set; }
    public string    trans_desc    { get; set; } = string.Empty;
    public int       tar_type      { get; set; }
    public decimal   link_no       { get; set; }
    public string    bank_batch    { get; set; } = string.Empty;
    public decimal   tdf_amt       { get; set; }
    public decimal   tdf_vat       { get; set; }
    /// <summary>
    /// creation_date, eff_date and eff_datetime all start at DateTime.MinValue, so an unset date
    /// reads as that minimum rather than null.
    /// </summary>
    public DateTime  creation_date { get; set; } = DateTime.MinValue;
    public string    capt_code     { get; set; } = string.Empty;
    public decimal   erf_id        { get; set; }
    public decimal   unit_id       { get; set; }
    public decimal   serv_id       { get; set; }
    public string    region        { get; set; } = string.Empty;
    public string    nproject      { get; set; } = string.Empty;
    public string    ncosting      { get; set; } = string.Empty;
    public string    fund          { get; set; } = string.Empty;
    public string    nitem         { get; set; } = string.Empty;
    public string    nfunction     { get; set; } = string.Empty;
    public string    function      { get; set; } = string.Empty;
    public DateTime  eff_date      { get; set; } = DateTime.MinValue;
    public DateTime  eff_datetime  { get; set; } = DateTime.MinValue;
    public string    gl_alloc      { get; set; } = string.Empty;
    /// <summary>
    /// curr_code defaults to empty and xchg_rate and curr_amount to zero, so a row that never sets
    /// them carries a zero rate, and dividing a decimal by that zero throws DivideByZeroException.
    /// </summary>
    public string    curr_code     { get; set; } = string.Empty;
    public decimal   xchg_rate     { get; set; }
    public decimal   curr_amount   { get; set; }

    internal static class Columns
    {
        public const string acc           = "\"acc\"";
        public const string tr_date       = "\"tr-date\"";
        public const string seq_no        = "\"seq-no\"";
        public const string dt            = "\"dt\"";
        public const string @ref          = "\"ref\"";
        public const string ref_id        = "\"ref-id\"";
        public const string amt           = "\"amt\"";
        public const string me_ind        = "\"me-ind\"";
        public const string batch_no      = "\"batch-no\"";
        public const string tr_no         = "\"tr-no\"";
        public const string bmf_type      = "\"bmf-type\"";
        public const string stat_seq      = "\"stat-seq\"";
        public const string tarif         = "\"tarif\"";
        public const string vat_amt       = "\"vat-amt\"";
        public const string period        = "\"period\"";
        public const string led_seq_no    = "\"led-seq-no\"";
        public const string gl_acct_no    = "\"gl-acct-no\"";
        /// <summary>
        /// Constants are not in property order (audit, for one, comes before prog), so code must
        /// look them up by name rather than by position.
        /// </summary>
        public const string audit         = "\"audit\"";
        public const string company       = "\"company\"";
        public const string prog          = "\"prog\"";
        public const string login_code    = "\"login-code\"";
        public const string signon        = "\"signon\"";
        public const string tar_type      = "\"tar-type\"";
        public const string eff_date      = "\"eff-date\"";
        public const string link_no       = "\"link-no\"";
        public const string trans_desc    = "\"trans-desc\"";
        public const string bank_batch    = "\"bank-batch\"";
        public const string capt_code     = "\"capt-code\"";
        public const string tdf_amt       = "\"tdf-amt\"";
        public const string tdf_vat       = "\"tdf-vat\"";
        public const string erf_id        = "\"erf-id\"";
        public const string unit_id       = "\"unit-id\"";
        public const string serv_id       = "\"serv-id\"";
        public const string creation_date = "\"creation-date\"";
        public const string region        = "\"region\"";
        public const string nproject      = "\"nproject\"";
        public const string ncosting      = "\"ncosting\"";
        public const string fund          = "\"fund\"";
        public const string nitem         = "\"nitem\"";
        public const string nfunction     = "\"nfunction\"";
        public const string function      = "\"function\"";
        public const string eff_datetime  = "\"eff-datetime\"";
        public const string gl_alloc      = "\"gl-alloc\"";
        /// <summary>
        /// These three column names keep underscores, unlike every other column here, so the quoted
        /// names must be exactly "curr_code", "xchg_rate" and "curr_amount"; putting in hyphens
        /// would name different columns.
        /// </summary>
        public const string curr_code     = "\"curr_code\"";
        public const string xchg_rate     = "\"xchg_rate\"";
        public const string curr_amount   = "\"curr_amount\"";
    }

    internal static class MaxWidths
    {
        public const int @ref         = 20;
        public const int ref_id       = 2;
        /// <summary>
        /// trans_desc is limited to 80 characters here against 400 in Muntdf, so text longer than
        /// 80 copied from a Muntdf row, say 150 characters, exceeds this column.
        /// </summary>
        public const int trans_desc   = 80;
        public const int bank_batch   = 30;
        public const int prog         = 20;
        /// <summary>
        /// login_code, signon and capt_code share a 6-character limit, so a 7-character value in
        /// any of them exceeds it.
        /// </summary>
        public const int login_code   = 6;
        public const int signon       = 6;
        public const int capt_code    = 6;
        public const int region       = 76;
        public const int nproject     = 76;
        public const int ncosting     = 74;
        public const int fund         = 76;
        public const int nitem        = 76;
        public const int nfunction    = 76;
        public const int function    = 8;
        public const int gl_alloc    = 24;
        /// <summary>
        /// curr_code is capped at 8, the same value Muntdf's MaxWidths lists for curr_code.
        /// </summary>
        public const int curr_code    = 8;
    }
}
