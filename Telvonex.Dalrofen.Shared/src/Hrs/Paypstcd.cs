/*
 * Holds one row of PUB.paypstcd: a text grad_nr, an int item_code, decimal ytd_amt and std_amt,
 * and a text ref, with quoted column names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.paypstcd", "hrs", Description = "File containing standard allow. ICF codes for a post")]
    internal class Paypstcd
    {
        public string grad_nr { get; set; } = string.Empty;
        public int item_code { get; set; } = 0;
        public decimal ytd_amt { get; set; } = 0m;
        public decimal std_amt { get; set; } = 0m;
        /// <summary>
        /// ref is a C# keyword, so both the property and its constant need the @ prefix to compile;
        /// the column name itself is still "ref".
        /// </summary>
        public string @ref { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string grad_nr = "\"grad-nr\"";
            public const string item_code = "\"item-code\"";
            public const string ytd_amt = "\"ytd-amt\"";
            public const string std_amt = "\"std-amt\"";
            public const string @ref = "\"ref\"";
        }
    }
}
