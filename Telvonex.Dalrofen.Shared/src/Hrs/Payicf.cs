/*
 * Represents one row of PUB.payicf in the hrs group, with numeric codes and limits, boolean
 * switches, account parts and the shared fund-to-func coding strings. Two of its string columns,
 * accum_code and asc_icfs, hold semicolon-separated integer lists, which the computed
 * accum_codeValues and asc_icfsValues parse on every read. Those two computed properties have no
 * Columns entry. Every other property is mirrored by a quoted, hyphenated column identifier in the
 * nested Columns class, in the same order.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.payicf", "hrs", Description = "Item Code File")]
internal class Payicf
{
    public int item_code { get; set; }
    public string descrip { get; set; } = string.Empty;
    public int item_type { get; set; }
    public int pair_code { get; set; }
    public decimal std_amt { get; set; }
    public int payslip { get; set; }
    public int recon { get; set; }
    public decimal low_limit { get; set; }
    public decimal up_limit { get; set; }
    public int cond_type { get; set; }
    public int cond_pr_code { get; set; }
    public decimal cond_low_lim { get; set; }
    public decimal cond_up_lim { get; set; }
    public string gl_prefix { get; set; } = string.Empty;
    public string gl_suffix { get; set; } = string.Empty;
    /// <summary>
    /// accum_codeValues splits this text on ';', so numbers written here need that separator to be
    /// read back as separate entries.
    /// </summary>
    public string accum_code { get; set; } = string.Empty;
    public bool costing { get; set; }
    public bool multi_ref { get; set; }
    public bool calc_hol_pds { get; set; }
    public bool cheque { get; set; }
    public decimal cond_max_amt { get; set; }
    public string prog_name { get; set; } = string.Empty;
    public int prog_code1 { get; set; }
    public int prog_code2 { get; set; }
    public string operand { get; set; } = string.Empty;
    public decimal comm { get; set; }
    public string comm_acc { get; set; } = string.Empty;
    public bool fhist { get; set; }
    public string cost_d_or_c { get; set; } = string.Empty;
    public bool budget { get; set; }
    public string tolerance { get; set; } = string.Empty;
    public decimal tolerance_amt { get; set; }
    public string chq_payee { get; set; } = string.Empty;
    public bool ye_clear { get; set; }
    public string loan { get; set; } = string.Empty;
    public bool mun_cont { get; set; }
    /// <summary>
    /// Parsed by asc_icfsValues with the same ';' separator and rules as accum_code.
    /// </summary>
    public string asc_icfs { get; set; } = string.Empty;
    public bool asc_drcr { get; set; }
    public string m2_suffix { get; set; } = string.Empty;
    public bool std_gl { get; set; }
    public int chq_grp { get; set; }
    public bool block_std { get; set; }
    public bool budget_calc { get; set; }
    public int payslip_seq { get; set; }
    public string desc_afr { get; set; } = string.Empty;
    public bool h_loan { get; set; }
    public bool rsc_levy { get; set; }
    /// <summary>
    /// pay_date is non-nullable, so an unset instance reads DateTime.MinValue.
    /// </summary>
    public DateTime pay_date { get; set; }
    /// <summary>
    /// cat has the same name and int type as the cat column of Payict.
    /// </summary>
    public int cat { get; set; }
    public bool vatable { get; set; }
    public string gl_acc { get; set; } = string.Empty;
    public string fund { get; set; } = string.Empty;
    public string nfunction { get; set; } = string.Empty;
    public string nitem { get; set; } = string.Empty;
    public string nproject { get; set; } = string.Empty;
    public string region { get; set; } = string.Empty;
    public string ncosting { get; set; } = string.Empty;
    public string func { get; set; } = string.Empty;
    public string sub_func { get; set; } = string.Empty;

    /// <summary>
    /// Parses accum_code on each access into a new list. Null or empty text gives an empty list.
    /// Otherwise the text is split on ';' with empty entries dropped, and each piece becomes its
    /// integer value, or 0 when it is whitespace, a literal ?, or not a valid int, including values
    /// beyond int range. For example, "10;?;abc;;-4" yields [10, 0, 0, -4], and "  " yields [0].
    /// int.TryParse allows surrounding spaces, so " 7" gives 7. Changing the returned list does not
    /// change accum_code.
    /// </summary>
    public List<int> accum_codeValues => string.IsNullOrEmpty(accum_code) ? new() : 
        accum_code.Split(';', StringSplitOptions.RemoveEmptyEntries)
                  .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out var val) ? val : 0)
                  .ToList();

    /// <summary>
    /// Applies the same lambda as accum_codeValues to asc_icfs, so both lists treat empty text, ?,
    /// blanks and unparsable pieces identically. A change to one rule should be made in both places
    /// to keep them consistent.
    /// </summary>
    public List<int> asc_icfsValues => string.IsNullOrEmpty(asc_icfs) ? new() : 
        asc_icfs.Split(';', StringSplitOptions.RemoveEmptyEntries)
                  .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out var val) ? val : 0)
                  .ToList();

    internal static class Columns
    {
        public const string item_code = "\"item-code\"";
        public const string descrip = "\"descrip\"";
        public const string item_type = "\"item-type\"";
        public const string pair_code = "\"pair-code\"";
        public const string std_amt = "\"std-amt\"";
        public const string payslip = "\"payslip\"";
        public const string recon = "\"recon\"";
        public const string low_limit = "\"low-limit\"";
        public const string up_limit = "\"up-limit\"";
        public const string cond_type = "\"cond-type\"";
        public const string cond_pr_code = "\"cond-pr-code\"";
        public const string cond_low_lim = "\"cond-low-lim\"";
        public const string cond_up_lim = "\"cond-up-lim\"";
        public const string gl_prefix = "\"gl-prefix\"";
        public const string gl_suffix = "\"gl-suffix\"";
        public const string accum_code = "\"accum-code\"";
        public const string costing = "\"costing\"";
        public const string multi_ref = "\"multi-ref\"";
        public const string calc_hol_pds = "\"calc-hol-pds\"";
        public const string cheque = "\"cheque\"";
        public const string cond_max_amt = "\"cond-max-amt\"";
        public const string prog_name = "\"prog-name\"";
        public const string prog_code1 = "\"prog-code1\"";
        public const string prog_code2 = "\"prog-code2\"";
        public const string operand = "\"operand\"";
        public const string comm = "\"comm\"";
        public const string comm_acc = "\"comm-acc\"";
        public const string fhist = "\"fhist\"";
        public const string cost_d_or_c = "\"cost-d-or-c\"";
        public const string budget = "\"budget\"";
        public const string tolerance = "\"tolerance\"";
        public const string tolerance_amt = "\"tolerance-amt\"";
        public const string chq_payee = "\"chq-payee\"";
        public const string ye_clear = "\"ye-clear\"";
        public const string loan = "\"loan\"";
        public const string mun_cont = "\"mun-cont\"";
        public const string asc_icfs = "\"asc-icfs\"";
        public const string asc_drcr = "\"asc-drcr\"";
        public const string m2_suffix = "\"m2-suffix\"";
        public const string std_gl = "\"std-gl\"";
        public const string chq_grp = "\"chq-grp\"";
        public const string block_std = "\"block-std\"";
        public const string budget_calc = "\"budget-calc\"";
        public const string payslip_seq = "\"payslip-seq\"";
        public const string desc_afr = "\"desc-afr\"";
        public const string h_loan = "\"h-loan\"";
        public const string rsc_levy = "\"rsc-levy\"";
        public const string pay_date = "\"pay-date\"";
        public const string cat = "\"cat\"";
        public const string vatable = "\"vatable\"";
        public const string gl_acc = "\"gl-acc\"";
        public const string fund = "\"fund\"";
        public const string nfunction = "\"nfunction\"";
        public const string nitem = "\"nitem\"";
        public const string nproject = "\"nproject\"";
        public const string region = "\"region\"";
        public const string ncosting = "\"ncosting\"";
        public const string func = "\"func\"";
        public const string sub_func = "\"sub-func\"";
    }

}
