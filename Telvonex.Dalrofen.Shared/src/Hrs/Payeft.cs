/*
 * Maps a row of the PUB.payeft table in the hrs group onto a mutable object, one property per
 * column, with the TableMetadata attribute carrying the table name, group and description.
 * Property names put underscores where the column names have hyphens, since a C# identifier cannot
 * hold a hyphen. The nested Columns class keeps the real hyphenated spelling. Every property
 * starts at a non-null default (zero, false, an empty string or DateTime.MinValue), so a new
 * instance never holds null, and an unset date has to be detected by comparing it with
 * DateTime.MinValue.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

using Telvonex.Dalrofen.Shared.Metadata;

/// <summary>
/// payeft
/// </summary>
[TableMetadata("PUB.payeft", "hrs", Description = "payeft")]
internal class Payeft
{
    #region Public Properties

    /// <summary>
    /// period
    /// </summary>
    public int period { get; set; } = 0;

    /// <summary>
    /// tr-date
    /// </summary>
    public DateTime tr_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// seq-no
    /// </summary>
    public int seq_no { get; set; } = 0;

    /// <summary>
    /// eff-date
    /// </summary>
    public DateTime eff_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Chg-id
    /// </summary>
    public string Chg_id { get; set; } = string.Empty;

    /// <summary>
    /// chg-date
    /// </summary>
    public DateTime chg_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// name
    /// </summary>
    public string name { get; set; } = string.Empty;

    /// <summary>
    /// chq-or-bnk
    /// </summary>
    public string chq_or_bnk { get; set; } = string.Empty;

    /// <summary>
    /// bank-code
    /// </summary>
    public int bank_code { get; set; } = 0;

    /// <summary>
    /// bank-acc
    /// </summary>
    public string bank_acc { get; set; } = string.Empty;

    /// <summary>
    /// reference
    /// </summary>
    public string reference { get; set; } = string.Empty;

    /// <summary>
    /// amount
    /// </summary>
    public decimal amount { get; set; } = 0m;

    /// <summary>
    /// emp-code
    /// </summary>
    public int emp_code { get; set; } = 0;

    /// <summary>
    /// posted
    /// </summary>
    public bool posted { get; set; } = false;

    /// <summary>
    /// txn-type
    /// </summary>
    public int txn_type { get; set; } = 0;

    /// <summary>
    /// action-date
    /// </summary>
    public DateTime action_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// chq-grp
    /// </summary>
    public int chq_grp { get; set; } = 0;

    /// <summary>
    /// acc-type
    /// </summary>
    public int acc_type { get; set; } = 0;

    /// <summary>
    /// file-no
    /// </summary>
    public int file_no { get; set; } = 0;

    /// <summary>
    /// vat
    /// </summary>
    public decimal vat { get; set; } = 0m;

    /// <summary>
    /// commission
    /// </summary>
    public decimal commission { get; set; } = 0m;

    /// <summary>
    /// vat-acc
    /// </summary>
    public string vat_acc { get; set; } = string.Empty;

    /// <summary>
    /// comm-acc
    /// </summary>
    public string comm_acc { get; set; } = string.Empty;

    /// <summary>
    /// gl-acc
    /// </summary>
    public string gl_acc { get; set; } = string.Empty;
    #endregion Public Properties

    #region Column Metadata

    /// <summary>
    /// Holds each column's quoted name under the same identifier as its property, listed in the
    /// same order as the properties. Each value wraps the hyphenated name in double quotes, the
    /// standard SQL delimited-identifier form that a name such as tr-date needs. A new column needs
    /// a property and a constant added together under one identifier, or the two lists drift apart.
    /// </summary>
    internal static class Columns
    {
        public const string period = "\"period\"";
        public const string tr_date = "\"tr-date\"";
        public const string seq_no = "\"seq-no\"";
        public const string eff_date = "\"eff-date\"";
        /// <summary>
        /// Keeps the capital C inside the quotes. Standard SQL matches a delimited identifier with
        /// its case, so changing the case here would name a different column.
        /// </summary>
        public const string Chg_id = "\"Chg-id\"";
        public const string chg_date = "\"chg-date\"";
        public const string name = "\"name\"";
        public const string chq_or_bnk = "\"chq-or-bnk\"";
        public const string bank_code = "\"bank-code\"";
        public const string bank_acc = "\"bank-acc\"";
        public const string reference = "\"reference\"";
        /// <summary>
        /// The matching property is decimal, as are vat and commission, so these amounts keep exact
        /// base-ten fractions with no binary floating-point rounding.
        /// </summary>
        public const string amount = "\"amount\"";
        public const string emp_code = "\"emp-code\"";
        public const string posted = "\"posted\"";
        public const string txn_type = "\"txn-type\"";
        public const string action_date = "\"action-date\"";
        /// <summary>
        /// chq-grp, acc-type and file-no all back int properties that default to 0, so a stored
        /// zero cannot be told apart from a value never set.
        /// </summary>
        public const string chq_grp = "\"chq-grp\"";
        public const string acc_type = "\"acc-type\"";
        public const string file_no = "\"file-no\"";
        public const string vat = "\"vat\"";
        public const string commission = "\"commission\"";
        public const string vat_acc = "\"vat-acc\"";
        public const string comm_acc = "\"comm-acc\"";
        public const string gl_acc = "\"gl-acc\"";
    }

    #endregion
}
