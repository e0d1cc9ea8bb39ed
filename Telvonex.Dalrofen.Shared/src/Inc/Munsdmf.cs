/*
 * Maps rows of PUB.munsdmf, holding type, acc and @ref with loan figures such as cap_bal,
 * pur_price, periods, int_rate and repay_amt. Two semicolon-joined columns, amt and inc_vote, get
 * read-only decimal list views that are parsed again on every read. Blank, "?" and unparseable
 * entries become zero, and empty entries are dropped. Columns gives each stored column's quoted
 * name.
 */
using System.Globalization;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

[TableMetadata("PUB.munsdmf", "inc",
    Description = "Sundry Debtors Master File")]
internal class Munsdmf
{
    public int type { get; set; }
    public decimal acc { get; set; }
    public string @ref { get; set; } = string.Empty;
    /// <summary>
    /// Worked example: amt "100.50;?;200" gives [100.50, 0, 200], and an empty or null amt gives an
    /// empty list, not a list holding one zero.
    /// </summary>
    public List<decimal> amtValues
    {
        get
        {
            if (!string.IsNullOrEmpty(amt))
            {
                return amt.Split(';', StringSplitOptions.RemoveEmptyEntries)
                    .Select(s =>
                    {
                        if (string.IsNullOrWhiteSpace(s) || s == "?") return decimal.Zero;
                        return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var r) ? r : decimal.Zero;
                    }).ToList();
            }
            return new List<decimal>();
        }
    }
    /// <summary>
    /// amt is the stored value; assign this string to change the amounts, because the list returned
    /// by amtValues is a new copy on each read.
    /// </summary>
    public string amt { get; set; } = string.Empty;
    public decimal cap_bal { get; set; }
    public DateTime pur_date { get; set; } = DateTime.MinValue;
    public decimal pur_price { get; set; }
    public decimal capt_amt { get; set; }
    public int periods { get; set; }
    public decimal int_rate { get; set; }
    public decimal repay_amt { get; set; }
    /// <summary>
    /// loan is a plain bool, so unlike the string columns it cannot be empty, and a new instance
    /// holds false.
    /// </summary>
    public bool loan { get; set; }
    /// <summary>
    /// inc_voteValues uses the same invariant-culture parsing as amtValues, so "15.5" reads as 15.5
    /// on any machine.
    /// </summary>
    public List<decimal> inc_voteValues
    {
        get
        {
            if (!string.IsNullOrEmpty(inc_vote))
            {
                return inc_vote.Split(';', StringSplitOptions.RemoveEmptyEntries)
                    .Select(s =>
                    {
                        if (string.IsNullOrWhiteSpace(s) || s == "?") return decimal.Zero;
                        return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var r) ? r : decimal.Zero;
                    }).ToList();
            }
            return new List<decimal>();
        }
    }
    public string inc_vote { get; set; } = string.Empty;
    public decimal ctrl_vote { get; set; }
    /// <summary>
    /// final_date starts at DateTime.MinValue, so an unset final date reads as that sentinel and
    /// never as null.
    /// </summary>
    public DateTime final_date { get; set; } = DateTime.MinValue;
    public int company { get; set; }
    internal static class Columns
    {
        public const string type = "\"type\"";
        public const string acc = "\"acc\"";
        public const string @ref = "\"ref\"";
        public const string amt = "\"amt\"";
        public const string cap_bal = "\"cap-bal\"";
        public const string pur_date = "\"pur-date\"";
        public const string pur_price = "\"pur-price\"";
        public const string capt_amt = "\"capt-amt\"";
        public const string periods = "\"periods\"";
        public const string int_rate = "\"int-rate\"";
        public const string repay_amt = "\"repay-amt\"";
        public const string loan = "\"loan\"";
        public const string inc_vote = "\"inc-vote\"";
        public const string ctrl_vote = "\"ctrl-vote\"";
        public const string final_date = "\"final-date\"";
        public const string company = "\"company\"";
    }
}
