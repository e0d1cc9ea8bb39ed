namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

using Telvonex.Dalrofen.Shared.Metadata;

/// <summary>
/// Financial Details history file
/// </summary>
[TableMetadata("PUB.payfhf", "hrs", Description = "Financial Details history file")]
internal class Payfhf
{
    #region Public Properties

    /// <summary>
    /// amt-tp
    /// </summary>
    public decimal amt_tp { get; set; } = 0m;

    /// <summary>
    /// emp-code
    /// </summary>
    public int emp_code { get; set; } = 0;

    /// <summary>
    /// inp-tp
    /// </summary>
    public decimal inp_tp { get; set; } = 0m;

    /// <summary>
    /// item-code
    /// </summary>
    public int item_code { get; set; } = 0;

    /// <summary>
    /// ntp
    /// </summary>
    public int ntp { get; set; } = 0;

    /// <summary>
    /// ntt
    /// </summary>
    public int ntt { get; set; } = 0;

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
    /// run-date
    /// </summary>
    public DateTime run_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// adj-tp
    /// </summary>
    public decimal adj_tp { get; set; } = 0m;

    /// <summary>
    /// remarks
    /// </summary>
    public string remarks { get; set; } = string.Empty;

    /// <summary>
    /// descrip
    /// </summary>
    public string descrip { get; set; } = string.Empty;

    /// <summary>
    /// grad-nr
    /// </summary>
    public string grad_nr { get; set; } = string.Empty;
    #endregion Public Properties

    #region Column Metadata

    /// <summary>
    /// Column names for PUB.payfhf, quoted because of hyphens. This table repeats most Payfdf
    /// columns but adds run-date, descrip and grad-nr. It drops the arrears columns, gl-acc,
    /// pay-date and the costing columns.
    /// </summary>
    internal static class Columns
    {
        public const string amt_tp = "\"amt-tp\"";
        public const string emp_code = "\"emp-code\"";
        public const string inp_tp = "\"inp-tp\"";
        public const string item_code = "\"item-code\"";
        public const string ntp = "\"ntp\"";
        public const string ntt = "\"ntt\"";
        public const string pay_freq = "\"pay-freq\"";
        public const string @ref = "\"ref\"";
        public const string std_amt = "\"std-amt\"";
        /// <summary>
        /// run_date defaults to DateTime.MinValue. It is the only date column in this table.
        /// </summary>
        public const string run_date = "\"run-date\"";
        public const string adj_tp = "\"adj-tp\"";
        public const string remarks = "\"remarks\"";
        public const string descrip = "\"descrip\"";
        /// <summary>
        /// grad_nr is a string here and in Payfhfx, Payfnbud, Payfncd and Payehist, so values can
        /// be matched across those tables directly.
        /// </summary>
        public const string grad_nr = "\"grad-nr\"";
    }

    #endregion
}
