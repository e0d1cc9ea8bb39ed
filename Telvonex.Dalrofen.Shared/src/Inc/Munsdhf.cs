/*
 * Maps rows of PUB.munsdhf, each holding type, acc and seq_no together with a tr_date, decimal
 * amounts for inst, interest, redempt and cap_bal, and currency fields; Columns holds the quoted
 * column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

[TableMetadata("PUB.munsdhf", "inc",
    Description = "Sundry Debtors History File")]
internal class Munsdhf
{
    public int type { get; set; }
    public decimal acc { get; set; }
    public int seq_no { get; set; }
    public DateTime tr_date { get; set; } = DateTime.MinValue;
    /// <summary>
    /// The @ prefix lets the keyword ref serve as a property name; reflection reports the name as
    /// ref, without the @.
    /// </summary>
    public string @ref { get; set; } = string.Empty;
    public decimal inst { get; set; }
    public decimal interest { get; set; }
    public decimal redempt { get; set; }
    public decimal cap_bal { get; set; }
    public int company { get; set; }
    public string curr_code { get; set; } = string.Empty;
    /// <summary>
    /// xchg_rate and curr_amount are stored as given; no property here derives one amount from
    /// another using the rate.
    /// </summary>
    public decimal xchg_rate { get; set; }
    public decimal curr_amount { get; set; }
    internal static class Columns
    {
        public const string type = "\"type\"";
        public const string acc = "\"acc\"";
        public const string seq_no = "\"seq-no\"";
        public const string tr_date = "\"tr-date\"";
        public const string @ref = "\"ref\"";
        public const string inst = "\"inst\"";
        public const string interest = "\"interest\"";
        public const string redempt = "\"redempt\"";
        public const string cap_bal = "\"cap-bal\"";
        public const string company = "\"company\"";
        /// <summary>
        /// curr_code, xchg_rate and curr_amount keep underscores in their column names, unlike
        /// hyphenated ones such as cap-bal, so column names cannot be built by swapping underscores
        /// for hyphens.
        /// </summary>
        public const string curr_code = "\"curr_code\"";
        public const string xchg_rate = "\"xchg_rate\"";
        public const string curr_amount = "\"curr_amount\"";
    }
}
