/*
 * Holds one row of PUB.debind as settable properties, keyed by company, property and seq_no
 * together. Amounts are decimal, and the esc and rev periods are each split into separate month
 * and year ints. The nested Columns class pairs each property with its hyphenated, double-quoted
 * column name, for example file_ref_s2 with "file-ref-s2".
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

[TableMetadata("PUB.debind", "inc", Description = "debind. (Industrial Properties - CPDB)")]
internal class Debind
{
    /// <summary>
    /// The key spans company, property and seq_no, so a lookup needs all three to name one row.
    /// </summary>
    public int company { get; set; } // int, primary key
    public int property { get; set; } // int, primary key
    public int seq_no { get; set; } // int, primary key
    public string tcode { get; set; } = string.Empty; // varchar size: 3
    public string name { get; set; } = string.Empty; // varchar size: 40
    public string address1 { get; set; } = string.Empty; // varchar size: 40
    public int deb_code { get; set; } // int
    /// <summary>
    /// The file_ref columns come in four parts: one text part of up to nine characters and three
    /// int parts, each in its own column.
    /// </summary>
    public string file_ref_a { get; set; } = string.Empty; // varchar size: 9
    public int file_ref_n { get; set; } // int
    public int file_ref_s { get; set; } // int
    public int file_ref_s2 { get; set; } // int
    public decimal fix_rent_amt { get; set; } // decimal
    public string unit_ref_a { get; set; } = string.Empty; // varchar size: 8
    public string unit_ref_n { get; set; } = string.Empty; // varchar size: 18
    public decimal reval_amt { get; set; } // decimal
    public decimal insured_amt { get; set; } // decimal
    public decimal infrastr_amt { get; set; } // decimal
    public decimal build_cost { get; set; } // decimal
    /// <summary>
    /// esc_mm and esc_yy are two plain ints rather than a DateTime, and nothing here checks that
    /// esc_mm lies in 1 to 12.
    /// </summary>
    public int esc_mm { get; set; } // int
    public int esc_yy { get; set; } // int
    public bool esc_compound { get; set; } // logical
    public decimal orig_fix_rent { get; set; } // decimal
    public decimal orig_value { get; set; } // decimal
    public decimal orig_concession { get; set; } // decimal
    /// <summary>
    /// rev_yy and rev_mm follow the same split-int pattern as esc_mm and esc_yy, but are listed
    /// year first, so match them by name and not by position. rev_cycle is a separate int.
    /// </summary>
    public int rev_yy { get; set; } // int
    public int rev_mm { get; set; } // int
    public int rev_cycle { get; set; } // int

    public Debind() { }

    internal static class Columns
    {
        /// <summary>
        /// The double quotes inside each literal make a hyphenated name read as one identifier in
        /// SQL rather than as a subtraction.
        /// </summary>
        public const string company = "\"company\"";
        public const string property = "\"property\"";
        public const string seq_no = "\"seq-no\"";
        public const string tcode = "\"tcode\"";
        public const string name = "\"name\"";
        public const string address1 = "\"address1\"";
        public const string deb_code = "\"deb-code\"";
        public const string file_ref_a = "\"file-ref-a\"";
        public const string file_ref_n = "\"file-ref-n\"";
        public const string file_ref_s = "\"file-ref-s\"";
        public const string file_ref_s2 = "\"file-ref-s2\"";
        public const string fix_rent_amt = "\"fix-rent-amt\"";
        public const string unit_ref_a = "\"unit-ref-a\"";
        public const string unit_ref_n = "\"unit-ref-n\"";
        public const string reval_amt = "\"reval-amt\"";
        public const string insured_amt = "\"insured-amt\"";
        public const string infrastr_amt = "\"infrastr-amt\"";
        public const string build_cost = "\"build-cost\"";
        public const string esc_mm = "\"esc-mm\"";
        public const string esc_yy = "\"esc-yy\"";
        public const string esc_compound = "\"esc-compound\"";
        public const string orig_fix_rent = "\"orig-fix-rent\"";
        public const string orig_value = "\"orig-value\"";
        public const string orig_concession = "\"orig-concession\"";
        public const string rev_yy = "\"rev-yy\"";
        public const string rev_mm = "\"rev-mm\"";
        public const string rev_cycle = "\"rev-cycle\"";
    }
}
