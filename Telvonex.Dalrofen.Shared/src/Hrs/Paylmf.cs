/*
 * Maps the PUB.paylmf table into one flat object. It holds amounts such as orig_amt, balance and
 * instal, the period counts ln_period and ln_pds_left, subsidy settings, totals split into capital
 * and interest, two dates and several flags. No figure is derived from another here: balance, the
 * ln_tot_* totals and the ln_mtd_* fields are separate stored values, and nothing in this class
 * keeps them in step. The Columns class gives the quoted, hyphenated column name for every
 * property, in the same order.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Collections.Immutable;
using System.Runtime;
using System.Text.Json.Serialization;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// employee loan master file
/// </summary>
[TableMetadata("PUB.paylmf", "hrs", Description = "employee loan master file")]
internal class Paylmf
{
    public string pay_freq { get; set; } = string.Empty;

    public int emp_code { get; set; }

    public int item_code { get; set; }

    public string @ref { get; set; } = string.Empty;

    public decimal orig_amt { get; set; }

    public decimal balance { get; set; }

    public decimal instal { get; set; }

    /// <summary>
    /// Defaults to DateTime.MinValue, which sorts before any real date.
    /// </summary>
    public System.DateTime ln_date { get; set; } = System.DateTime.MinValue;

    public string descrip { get; set; } = string.Empty;

    /// <summary>
    /// Both percentage fields are plain decimals; this class does not fix whether 12.5 means a
    /// percent or a fraction, nor check a range.
    /// </summary>
    public decimal ln_perc_tax { get; set; }

    public decimal ln_perc_emp { get; set; }

    public string ln_type { get; set; } = string.Empty;

    public int ln_period { get; set; }

    /// <summary>
    /// Nothing here ties ln_pds_left to ln_period or stops it going below zero.
    /// </summary>
    public int ln_pds_left { get; set; }

    public decimal ln_insurance { get; set; }

    public decimal ln_subsidy { get; set; }

    /// <summary>
    /// Bool flags such as this one default to false when not set.
    /// </summary>
    public bool ln_fdf { get; set; }

    /// <summary>
    /// The factor, cap and amount below are stored separately; ln_sub_amt is not computed from
    /// ln_sub_factor or limited by ln_sub_max here.
    /// </summary>
    public decimal ln_sub_factor { get; set; }

    public decimal ln_sub_max { get; set; }

    public decimal ln_sub_amt { get; set; }

    public bool ln_sub_round { get; set; }

    public decimal ln_extra_pay { get; set; }

    public decimal ln_tot_cap { get; set; }

    public decimal ln_tot_int { get; set; }

    public string ln_acc_no { get; set; } = string.Empty;

    public string ln_payee { get; set; } = string.Empty;

    public decimal ln_mtd_int { get; set; }

    public decimal ln_mtd_cap { get; set; }

    /// <summary>
    /// Stays DateTime.MinValue until a settlement date is assigned.
    /// </summary>
    public System.DateTime ln_settle_date { get; set; } = System.DateTime.MinValue;

    public string int_vote { get; set; } = string.Empty;

    public string red_vote { get; set; } = string.Empty;

    /// <summary>
    /// The adjustment fields are kept apart from ln_mtd_cap and ln_mtd_int, and this class never
    /// adds them together.
    /// </summary>
    public decimal ln_mtd_cap_adj { get; set; }

    public decimal ln_mtd_int_adj { get; set; }

    public bool ln_term { get; set; }

    /// <summary>
    /// An int, unlike the vote fields above, which are strings.
    /// </summary>
    public int chq_grp { get; set; }

    internal static class Columns
    {
        public const string pay_freq = "\"pay-freq\"";

        public const string emp_code = "\"emp-code\"";

        public const string item_code = "\"item-code\"";

        public const string @ref = "\"ref\"";

        public const string orig_amt = "\"orig-amt\"";

        public const string balance = "\"balance\"";

        public const string instal = "\"instal\"";

        public const string ln_date = "\"ln-date\"";

        public const string descrip = "\"descrip\"";

        public const string ln_perc_tax = "\"ln-perc-tax\"";

        public const string ln_perc_emp = "\"ln-perc-emp\"";

        public const string ln_type = "\"ln-type\"";

        public const string ln_period = "\"ln-period\"";

        public const string ln_pds_left = "\"ln-pds-left\"";

        public const string ln_insurance = "\"ln-insurance\"";

        public const string ln_subsidy = "\"ln-subsidy\"";

        public const string ln_fdf = "\"ln-fdf\"";

        public const string ln_sub_factor = "\"ln-sub-factor\"";

        public const string ln_sub_max = "\"ln-sub-max\"";

        public const string ln_sub_amt = "\"ln-sub-amt\"";

        public const string ln_sub_round = "\"ln-sub-round\"";

        public const string ln_extra_pay = "\"ln-extra-pay\"";

        public const string ln_tot_cap = "\"ln-tot-cap\"";

        public const string ln_tot_int = "\"ln-tot-int\"";

        public const string ln_acc_no = "\"ln-acc-no\"";

        public const string ln_payee = "\"ln-payee\"";

        public const string ln_mtd_int = "\"ln-mtd-int\"";

        public const string ln_mtd_cap = "\"ln-mtd-cap\"";

        public const string ln_settle_date = "\"ln-settle-date\"";

        public const string int_vote = "\"int-vote\"";

        public const string red_vote = "\"red-vote\"";

        public const string ln_mtd_cap_adj = "\"ln-mtd-cap-adj\"";

        public const string ln_mtd_int_adj = "\"ln-mtd-int-adj\"";

        public const string ln_term = "\"ln-term\"";

        public const string chq_grp = "\"chq-grp\"";
    }
}
