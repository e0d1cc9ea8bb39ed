/*
 * Holds one PUB.muntdesc row: a dt number, two description texts, vat_pcnt values, sequencing ints
 * and a category. Columns gives the quoted column names and MaxWidths the text limits.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
///     Debtors Transaction Description File — internal reference table.
/// </summary>
[TableMetadata("PUB.muntdesc", "inc", Description = "Debtors Transaction Description File. (Transaction Description File)")]
internal class Muntdesc
{
    /// <summary>
    /// dt is an int, and Muntdf and Munthf carry a dt int under the same "dt" column name.
    /// </summary>
    public int      dt            { get; set; }
    public string   desc_eng      { get; set; } = string.Empty;
    public string   desc_afr      { get; set; } = string.Empty;
    public int      bmf_type      { get; set; }
    public int      stat_seq      { get; set; }
    public bool     ew_db         { get; set; }
    public int      recon_seq     { get; set; }
    public decimal  vat_pcnt      { get; set; }
    public DateTime vat_date      { get; set; } = DateTime.MinValue;
    public decimal  prv_vat_pcnt  { get; set; }
    public string   ivote         { get; set; } = string.Empty;
    public string   add_desc      { get; set; } = string.Empty;
    /// <summary>
    /// category is a string capped at 2 characters, while Muntcmf.category is an int, so matching
    /// the two needs a conversion. For example, "07" parses to 7, but 7 formats back as "7".
    /// </summary>
    public string   category      { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string dt            = "\"dt\"";
        public const string desc_eng      = "\"desc-eng\"";
        public const string desc_afr      = "\"desc-afr\"";
        public const string bmf_type      = "\"bmf-type\"";
        public const string stat_seq      = "\"stat-seq\"";
        public const string ew_db         = "\"ew-db\"";
        public const string recon_seq     = "\"recon-seq\"";
        public const string vat_pcnt      = "\"vat-pcnt\"";
        public const string vat_date      = "\"vat-date\"";
        public const string prv_vat_pcnt  = "\"prv-vat-pcnt\"";
        public const string ivote         = "\"ivote\"";
        public const string add_desc      = "\"add-desc\"";
        public const string category      = "\"category\"";
    }

    /// <summary>Field max widths (characters) per legacy schema.</summary>
    internal static class MaxWidths
    {
        /// <summary>
        /// Limits count characters, so a 61-character desc_eng exceeds its 60, while add_desc takes
        /// up to 620.
        /// </summary>
        public const int desc_eng  = 60;
        public const int desc_afr  = 60;
        public const int ivote     = 24;
        public const int add_desc  = 620;
        public const int category  = 2;
    }
}
