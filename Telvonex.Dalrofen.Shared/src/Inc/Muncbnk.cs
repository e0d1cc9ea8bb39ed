/*
 * Holds one row of the PUB.muncbnk table as settable properties that start at zero, empty strings
 * or DateTime.MinValue. The bmf_type column is a string of semicolon-separated integers read
 * through bmf_typeValues, while every other column holds a single value. Columns lists every
 * column name double-quoted, with hyphens.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// Debtors Customer Bank File. (Consumer Bank Details For ACB)
    /// </summary>
    [TableMetadata("PUB.muncbnk", "inc", Description = "Debtors Customer Bank File. (Consumer Bank Details For ACB)")]
    internal class Muncbnk
    {
        public decimal acc { get; set; } = 0;
        public string name { get; set; } = string.Empty;
        public string fudge { get; set; } = string.Empty;
        public string cdv { get; set; } = string.Empty;
        public decimal bank_acc { get; set; } = 0;
        public int acc_type { get; set; } = 0;
        public string sub_acc { get; set; } = string.Empty;
        /// <summary>
        /// Stored as raw semicolon-separated text; bmf_typeValues builds a new list from it on each
        /// read, so changing that list leaves this string unchanged.
        /// </summary>
        public string bmf_type { get; set; } = string.Empty;
        public decimal amt { get; set; } = 0;
        public DateTime eff_date { get; set; } = DateTime.MinValue;
        public decimal max_pay { get; set; } = 0;
        public string bank { get; set; } = string.Empty;
        public int company { get; set; } = 0;
        public int action_day { get; set; } = 0;
        public decimal max_smspay { get; set; } = 0;



        /// <summary>
        /// Empty slots are dropped, then each slot is read with int.TryParse in the current
        /// culture: "1;2;;x;?" gives [1, 2, 0, 0], since "x" fails and "?" is mapped to 0 directly.
        /// A null or empty string gives an empty list.
        /// </summary>
        public List<int> bmf_typeValues
        {
            get
            {
                if (!string.IsNullOrEmpty(this.bmf_type))
                {
                    return this.bmf_type.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => 
                        string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out int result) ? result : 0
                    ).ToList();
                }
                return new List<int>();
            }
        }
        /// <summary>
        /// Each constant wraps the hyphenated column name in double quotes. The listing order
        /// differs from the property order, with eff_date coming after company.
        /// </summary>
        internal static class Columns
        {
            public const string acc = "\"acc\"";
            public const string name = "\"name\"";
            public const string fudge = "\"fudge\"";
            public const string cdv = "\"cdv\"";
            public const string bank_acc = "\"bank-acc\"";
            public const string acc_type = "\"acc-type\"";
            public const string sub_acc = "\"sub-acc\"";
            public const string bmf_type = "\"bmf-type\"";
            public const string amt = "\"amt\"";
            public const string max_pay = "\"max-pay\"";
            public const string company = "\"company\"";
            public const string eff_date = "\"eff-date\"";
            public const string action_day = "\"action-day\"";
            public const string max_smspay = "\"max-smspay\"";
            public const string bank = "\"bank\"";
        }
    }
}
