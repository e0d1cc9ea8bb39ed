/*
 * Holds one PUB.muntdf transaction row, with Columns for each quoted database name and MaxWidths
 * for text limits. Most of its fields reappear in Munthf under identical column names, from acc,
 * tr_date and seq_no through the erf_id, unit_id and serv_id trio and the region-to-function
 * strings. A row can therefore be copied field by field, but text copied that way must fit the
 * narrower limit wherever the two classes differ.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
///     Debtors Account Print Transactions — internal table.
/// </summary>
[TableMetadata("PUB.muntdf", "inc", Description = "Debtors Account Print Transactions. (Consumers Monthly Transaction File)")]
internal class Muntdf
{
    /// <summary>
    /// acc is a decimal, matching Munsrv.acc and Munthf.acc, so values compare across the three
    /// classes without conversion.
    /// </summary>
    public decimal  acc           { get; set; }
    public DateTime tr_date       { get; set; } = DateTime.MinValue;
    public int      seq_no        { get; set; }
    public int      dt            { get; set; }
    public string   @ref          { get; set; } = string.Empty;
    public string   ref_id        { get; set; } = string.Empty;
    public decimal  amt           { get; set; }
    public bool     me_ind        { get; set; }
    public int      batch_no      { get; set; }
    public int      tr_no         { get; set; }
    public int      bmf_type      { get; set; }
    public int      stat_seq      { get; set; }
    public int      tarif         { get; set; }
    public decimal  vat_amt       { get; set; }
    public int      company       { get; set; }
    public int      tar_type      { get; set; }
    /// <summary>
    /// eff_date and eff_datetime are separate DateTime fields, both starting at DateTime.MinValue,
    /// so one can be set while the other stays at its default.
    /// </summary>
    public DateTime eff_date      { get; set; } = DateTime.MinValue;
    public string   prog          { get; set; } = string.Empty;
    public string   trans_desc    { get; set; } = string.Empty;
    public decimal  erf_id        { get; set; }
    public decimal  unit_id       { get; set; }
    /// <summary>
    /// erf_id, unit_id and serv_id are decimals with the same names and columns as in Munsrv.
    /// </summary>
    public decimal  serv_id       { get; set; }
    public string   region        { get; set; } = string.Empty;
    public string   nproject      { get; set; } = string.Empty;
    public string   ncosting      { get; set; } = string.Empty;
    public string   fund          { get; set; } = string.Empty;
    public string   nitem         { get; set; } = string.Empty;
    public string   nfunction     { get; set; } = string.Empty;
    public string   function      { get; set; } = string.Empty;
    public DateTime eff_datetime  { get; set; } = DateTime.MinValue;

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
        public const string company       = "\"company\"";
        public const string tar_type      = "\"tar-type\"";
        public const string eff_date      = "\"eff-date\"";
        public const string prog          = "\"prog\"";
        public const string trans_desc    = "\"trans-desc\"";
        public const string erf_id        = "\"erf-id\"";
        public const string unit_id       = "\"unit-id\"";
        public const string serv_id       = "\"serv-id\"";
        public const string region        = "\"region\"";
        public const string nproject      = "\"nproject\"";
        public const string ncosting      = "\"ncosting\"";
        public const string fund          = "\"fund\"";
        public const string nitem         = "\"nitem\"";
        public const string nfunction     = "\"nfunction\"";
        public const string function      = "\"function\"";
        public const string eff_datetime  = "\"eff-datetime\"";
    }

    internal static class MaxWidths
    {
        public const int @ref        = 20;
        /// <summary>
        /// ref_id is capped at 2 characters, so a value such as "ABC" exceeds it.
        /// </summary>
        public const int ref_id      = 2;
        public const int prog        = 20;
        /// <summary>
        /// trans_desc may hold 400 characters here but only 80 in Munthf, so a 150-character
        /// description fits this table but not that one.
        /// </summary>
        public const int trans_desc  = 400;
        public const int region      = 76;
        public const int nproject    = 76;
        public const int ncosting    = 74;
        public const int fund        = 76;
        public const int nitem       = 76;
        public const int nfunction   = 76;
        public const int function    = 8;
        public const int curr_code   = 8;
    }
}
