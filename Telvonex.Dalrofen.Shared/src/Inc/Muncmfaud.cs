/*
 * Maps a row of PUB.muncmfaud onto a class. Each row records an account, when an action happened,
 * which field it touched, and that field's before and after values as text. Columns gives each
 * column name in double quotes with hyphens.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

[TableMetadata("PUB.muncmfaud", "inc", Description = "Debtors Audit File. (Municipal Consumer Audit File)")]
internal class Muncmfaud
{
    /// <summary>
    /// acc is a decimal, the same type as Muncmf.acc, so values can be compared without conversion.
    /// </summary>
    public decimal acc { get; set; }
    public DateTime aud_date { get; set; } = DateTime.MinValue;
    /// <summary>
    /// The date is a DateTime but the time is kept as a separate string, so combining them means
    /// parsing aud_time.
    /// </summary>
    public string aud_time { get; set; } = string.Empty;
    public string action { get; set; } = string.Empty;
    public string aud_field { get; set; } = string.Empty;
    /// <summary>
    /// before and after are strings regardless of the audited field's type. A number or date
    /// appears here in whatever text form it was written.
    /// </summary>
    public string before { get; set; } = string.Empty;
    public string after { get; set; } = string.Empty;
    public bool extracted { get; set; }
    public int company { get; set; }
    public int scheme { get; set; }
    public int pay_no { get; set; }
    public string pass_code { get; set; } = string.Empty;
    public string prog { get; set; } = string.Empty;
    public string ndf_code { get; set; } = string.Empty;
    public int ndf_seq { get; set; }

    internal static class Columns
    {
        public const string acc = "\"acc\"";
        public const string aud_date = "\"aud-date\"";
        public const string aud_time = "\"aud-time\"";
        public const string action = "\"action\"";
        public const string aud_field = "\"aud-field\"";
        public const string before = "\"before\"";
        public const string after = "\"after\"";
        public const string extracted = "\"extracted\"";
        public const string company = "\"company\"";
        public const string scheme = "\"scheme\"";
        public const string pay_no = "\"pay-no\"";
        public const string pass_code = "\"pass-code\"";
        public const string prog = "\"prog\"";
        public const string ndf_code = "\"ndf-code\"";
        public const string ndf_seq = "\"ndf-seq\"";
    }
}
