namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

using Telvonex.Dalrofen.Shared.Metadata;

/// <summary>
/// Payroll Financial Details File
/// </summary>
[TableMetadata("PUB.payfdf", "hrs", Description = "Payroll Financial Details File")]
internal class Payfdf
{
    #region Public Properties

    /// <summary>
    /// emp-code
    /// </summary>
    public int emp_code { get; set; } = 0;

    /// <summary>
    /// item-code
    /// </summary>
    public int item_code { get; set; } = 0;

    /// <summary>
    /// pay-freq
    /// </summary>
    public string pay_freq { get; set; } = string.Empty;

    /// <summary>
    /// ref
    /// </summary>
    public string @ref { get; set; } = string.Empty;

    /// <summary>
    /// std-amt
    /// </summary>
    public decimal std_amt { get; set; } = 0m;

    /// <summary>
    /// inp-tp
    /// </summary>
    public decimal inp_tp { get; set; } = 0m;

    /// <summary>
    /// amt-tp
    /// </summary>
    public decimal amt_tp { get; set; } = 0m;

    /// <summary>
    /// ytd-amt
    /// </summary>
    public decimal ytd_amt { get; set; } = 0m;

    /// <summary>
    /// ntp
    /// </summary>
    public int ntp { get; set; } = 0;

    /// <summary>
    /// ntt
    /// </summary>
    public int ntt { get; set; } = 0;

    /// <summary>
    /// arr-amt
    /// </summary>
    public decimal arr_amt { get; set; } = 0m;

    /// <summary>
    /// arr-no
    /// </summary>
    public int arr_no { get; set; } = 0;

    /// <summary>
    /// arr-tp
    /// </summary>
    public decimal arr_tp { get; set; } = 0m;

    /// <summary>
    /// adj-tp
    /// </summary>
    public decimal adj_tp { get; set; } = 0m;

    /// <summary>
    /// gl-acc
    /// </summary>
    public string gl_acc { get; set; } = string.Empty;

    /// <summary>
    /// remarks
    /// </summary>
    public string remarks { get; set; } = string.Empty;

    /// <summary>
    /// pay-date
    /// </summary>
    public DateTime pay_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// nproject
    /// </summary>
    public string nproject { get; set; } = string.Empty;

    /// <summary>
    /// region
    /// </summary>
    public string region { get; set; } = string.Empty;

    /// <summary>
    /// ncosting
    /// </summary>
    public string ncosting { get; set; } = string.Empty;

    /// <summary>
    /// fund
    /// </summary>
    public string fund { get; set; } = string.Empty;
    #endregion Public Properties

    #region Column Metadata

    /// <summary>
    /// Column names for PUB.payfdf. Their order differs from the property order: pay_freq comes
    /// first here. Anything that depends on column position must follow this list, not the
    /// properties.
    /// </summary>
    internal static class Columns
    {
        public const string pay_freq = "\"pay-freq\"";
        public const string emp_code = "\"emp-code\"";
        public const string item_code = "\"item-code\"";
        /// <summary>
        /// The @ prefix is needed only in C#, because ref is a keyword. The column itself is named
        /// ref.
        /// </summary>
        public const string @ref = "\"ref\"";
        public const string std_amt = "\"std-amt\"";
        /// <summary>
        /// inp_tp, amt_tp, arr_tp and adj_tp are all decimal, matching the money fields std_amt,
        /// ytd_amt and arr_amt.
        /// </summary>
        public const string inp_tp = "\"inp-tp\"";
        public const string amt_tp = "\"amt-tp\"";
        public const string ytd_amt = "\"ytd-amt\"";
        /// <summary>
        /// ntp and ntt are ints, and so is arr_no. These three are counts or numbers, not amounts.
        /// </summary>
        public const string ntp = "\"ntp\"";
        public const string ntt = "\"ntt\"";
        public const string arr_amt = "\"arr-amt\"";
        public const string arr_no = "\"arr-no\"";
        public const string arr_tp = "\"arr-tp\"";
        public const string adj_tp = "\"adj-tp\"";
        public const string gl_acc = "\"gl-acc\"";
        public const string remarks = "\"remarks\"";
        /// <summary>
        /// pay_date defaults to DateTime.MinValue, so a row with no date set carries that value
        /// instead of null.
        /// </summary>
        public const string pay_date = "\"pay-date\"";
        /// <summary>
        /// nproject, region, ncosting and fund are text columns. They default to string.Empty
        /// rather than null.
        /// </summary>
        public const string nproject = "\"nproject\"";
        public const string region = "\"region\"";
        public const string ncosting = "\"ncosting\"";
        public const string fund = "\"fund\"";
    }

    #endregion
}
