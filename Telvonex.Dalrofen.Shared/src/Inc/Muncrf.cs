/*
 * Maps a row of PUB.muncrf onto a class. The columns hold type, reference, date, forward, action
 * and amount values, and Columns gives each one its hyphenated name in double quotes. Unset dates
 * read as DateTime.MinValue.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

[TableMetadata("PUB.muncrf", "inc", Description = "Correspondence File")]
internal class Muncrf
{
    public string cor_type { get; set; } = string.Empty;
    /// <summary>
    /// rec_date, sub_date and pend_date all start at DateTime.MinValue, which is the same as
    /// default(DateTime).
    /// </summary>
    public DateTime rec_date { get; set; } = DateTime.MinValue;
    public int seq_no { get; set; }
    public string file_no { get; set; } = string.Empty;
    public string origin { get; set; } = string.Empty;
    public string reference { get; set; } = string.Empty;
    public DateTime sub_date { get; set; } = DateTime.MinValue;
    public string descr { get; set; } = string.Empty;
    /// <summary>
    /// forward is a plain string and has the same column name as Muncff.forward.
    /// </summary>
    public string forward { get; set; } = string.Empty;
    public string action { get; set; } = string.Empty;
    public DateTime pend_date { get; set; } = DateTime.MinValue;
    public string sign { get; set; } = string.Empty;
    /// <summary>
    /// escl_perc and amount are decimals, so values are held exactly rather than as binary floating
    /// point.
    /// </summary>
    public decimal escl_perc { get; set; }
    public decimal amount { get; set; }
    public string rec_no { get; set; } = string.Empty;
    /// <summary>
    /// This is a single bool, so it holds only two states.
    /// </summary>
    public bool flag { get; set; }

    internal static class Columns
    {
        public const string cor_type = "\"cor-type\"";
        public const string rec_date = "\"rec-date\"";
        public const string seq_no = "\"seq-no\"";
        public const string file_no = "\"file-no\"";
        public const string origin = "\"origin\"";
        public const string reference = "\"reference\"";
        public const string sub_date = "\"sub-date\"";
        public const string descr = "\"descr\"";
        public const string forward = "\"forward\"";
        public const string action = "\"action\"";
        public const string pend_date = "\"pend-date\"";
        public const string sign = "\"sign\"";
        public const string escl_perc = "\"escl-perc\"";
        public const string amount = "\"amount\"";
        public const string rec_no = "\"rec-no\"";
        public const string flag = "\"flag\"";
    }
}
