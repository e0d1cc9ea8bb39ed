using System.Globalization;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    /// Maps one row of PUB.vcbudtr; property names use underscores where the database columns use
    /// hyphens, so query text must come from Columns.
    /// </summary>
    [TableMetadata("PUB.vcbudtr", "exd", Description = "costing budget trans file")]
    internal class Vcbudtr
    {
        public int yr { get; set; }
        public int type { get; set; }
        public int code { get; set; }
        public int exp_type { get; set; }
        public int seq_no { get; set; }
        public int whse { get; set; }
        public string stk_code { get; set; } = string.Empty;
        public string description { get; set; } = string.Empty;
        public int br_code { get; set; }
        public int account { get; set; }
        public decimal qty { get; set; }
        public decimal price { get; set; }
        public decimal est_amount { get; set; }
        public string budget { get; set; } = string.Empty;
        /// <summary>
        /// DateTime.MinValue stands for "not set" so the property is never left at an ambiguous
        /// default.
        /// </summary>
        public DateTime eff_datetime { get; set; } = DateTime.MinValue;
        /// <summary>
        /// Splits the semicolon-separated budget string into one decimal per entry. Blank, "?" and
        /// unparsable entries become 0, so positions are kept: "10;?;abc;5" gives [10, 0, 0, 5].
        /// Empty segments are dropped, so "10;;5" gives [10, 5] and shifts later positions. An
        /// empty budget gives an empty list. The list is rebuilt on every read, and parsing follows
        /// the invariant culture.
        /// </summary>
        public List<decimal> budgetValues => !string.IsNullOrEmpty(budget)
           ? budget.Split(';', StringSplitOptions.RemoveEmptyEntries)
                   .Select(s => string.IsNullOrWhiteSpace(s) || s == "?"
                       ? 0m
                       : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m)
                   .ToList()
           : new List<decimal>();
        /// <summary>
        /// Quoted column names for building queries. The quotes are needed because names such as
        /// exp-type contain hyphens.
        /// </summary>
        internal static class Columns
        {
            public const string yr = "\"yr\"";
            public const string type = "\"type\"";
            public const string code = "\"code\"";
            public const string exp_type = "\"exp-type\"";
            public const string seq_no = "\"seq-no\"";
            public const string whse = "\"whse\"";
            public const string stk_code = "\"stk-code\"";
            public const string description = "\"description\"";
            public const string br_code = "\"br-code\"";
            public const string account = "\"account\"";
            public const string qty = "\"qty\"";
            public const string price = "\"price\"";
            public const string est_amount = "\"est-amount\"";
            public const string budget = "\"budget\"";
            public const string eff_datetime = "\"eff-datetime\"";
        }
    }
}
