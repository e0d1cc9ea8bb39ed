using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Bursary Masterfile
/// </summary>
[TableMetadata("PUB.paybur", "hrs", Description = "Bursary Masterfile")]
internal class Paybur
{
    /// <summary>CLASS bur-surn var ?</summary>
    public string bur_surn { get; set; } = string.Empty;

    /// <summary>INIT bur-name var ?</summary>
    public string bur_name { get; set; } = string.Empty;

    /// <summary>INIT bur-pers var ?</summary>
    public string bur_pers { get; set; } = string.Empty;

    /// <summary>CORSE CODE var ?</summary>
    public string crse_code { get; set; } = string.Empty;

    /// <summary>Bursary No (ctrl's branch)</summary>
    public int bur_no_sub { get; set; }

    /// <summary>Year</summary>
    public int bur_year { get; set; }

    /// <summary>Total Amount</summary>
    public decimal bur_amount { get; set; }

    /// <summary>INIT bur-inst-take var ?</summary>
    public string bur_inst_take { get; set; } = string.Empty;

    /// <summary>INIT bur-institute var ?</summary>
    public string bur_institute { get; set; } = string.Empty;

    /// <summary>INIT bur-end var 9999/99/99</summary>
    public DateTime bur_end { get; set; } = DateTime.MinValue;

    /// <summary>INIT bur-cat var ?</summary>
    public string bur_cat { get; set; } = string.Empty;

    /// <summary>INIT bur-comment var ?</summary>
    public string bur_comment { get; set; } = string.Empty;

    /// <summary>Dept</summary>
    public int bur_dept { get; set; }

    /// <summary>Amount Taken</summary>
    public decimal bur_amt_take { get; set; }

    /// <summary>INIT bur-approval var ?</summary>
    public string bur_approval { get; set; } = string.Empty;

    /// <summary>INIT bur-contract-end var 9999/99/99</summary>
    public DateTime bur_contract_end { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Each constant holds the column name wrapped in double quotes, because the hyphenated
    /// database names are not valid bare identifiers in a query. Rename a property and its constant
    /// together, but never change the quoted text unless the column itself changes.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// The property uses underscores where the column uses hyphens, so bur_surn maps to
        /// "bur-surn". Every other constant here follows the same swap.
        /// </summary>
        public const string bur_surn = "\"bur-surn\"";
        public const string bur_name = "\"bur-name\"";
        public const string bur_pers = "\"bur-pers\"";
        public const string crse_code = "\"crse-code\"";
        public const string bur_no_sub = "\"bur-no-sub\"";
        public const string bur_year = "\"bur-year\"";
        public const string bur_amount = "\"bur-amount\"";
        public const string bur_inst_take = "\"bur-inst-take\"";
        public const string bur_institute = "\"bur-institute\"";
        public const string bur_end = "\"bur-end\"";
        public const string bur_cat = "\"bur-cat\"";
        public const string bur_comment = "\"bur-comment\"";
        public const string bur_dept = "\"bur-dept\"";
        public const string bur_amt_take = "\"bur-amt-take\"";
        public const string bur_approval = "\"bur-approval\"";
        public const string bur_contract_end = "\"bur-contract-end\"";
    }
}
