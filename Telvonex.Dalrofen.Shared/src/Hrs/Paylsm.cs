/*
 * Maps the PUB.paylsm table. Most money fields come in pairs suffixed 1 and 2: orig_amt, balance,
 * instal, ln_perc, the ln_mtd_* capital and interest fields with their adjustments, and the
 * ln_tot_* totals. Fields such as pay_freq, ln_type, ln_payee, ln_perc_tax and the two dates occur
 * once, and a diff field sits alongside the pairs. Unlike Paylmf it has lease_vote instead of
 * int_vote and red_vote, and no subsidy fields. Nothing here computes diff or keeps the pairs in
 * step.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Collections.Immutable;
using System.Runtime;
using System.Text.Json.Serialization;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// employee leasing master file
/// </summary>
[TableMetadata("PUB.paylsm", "hrs", Description = "employee leasing master file")]
internal class Paylsm
{
    public string pay_freq { get; set; } = string.Empty;

    public int emp_code { get; set; }

    public int item_code { get; set; }

    public string @ref { get; set; } = string.Empty;

    public string ln_type { get; set; } = string.Empty;

    /// <summary>
    /// The set-1 figures are declared among the shared fields, roughly in alphabetical order, while
    /// the set-2 figures are grouped later.
    /// </summary>
    public decimal orig_amt1 { get; set; }

    public decimal balance1 { get; set; }

    public string descrip { get; set; } = string.Empty;

    public decimal instal1 { get; set; }

    public string lease_vote { get; set; } = string.Empty;

    public string ln_acc_no { get; set; } = string.Empty;

    /// <summary>
    /// Defaults to DateTime.MinValue, which sorts before any real date.
    /// </summary>
    public System.DateTime ln_date { get; set; } = System.DateTime.MinValue;

    public bool ln_fdf { get; set; }

    public decimal ln_mtd_cap1 { get; set; }

    public decimal ln_mtd_cap_adj1 { get; set; }

    public decimal ln_mtd_int1 { get; set; }

    public decimal ln_mtd_int_adj1 { get; set; }

    public string ln_payee { get; set; } = string.Empty;

    /// <summary>
    /// Nothing here ties ln_pds_left to ln_period or stops it going below zero.
    /// </summary>
    public int ln_pds_left { get; set; }

    public decimal ln_perc1 { get; set; }

    public decimal ln_perc_tax { get; set; }

    public int ln_period { get; set; }

    /// <summary>
    /// Stays DateTime.MinValue until a settlement date is assigned.
    /// </summary>
    public System.DateTime ln_settle_date { get; set; } = System.DateTime.MinValue;

    public decimal ln_tot_cap1 { get; set; }

    public decimal ln_tot_int1 { get; set; }

    /// <summary>
    /// The set-2 fields start here and run to orig_amt2, each mirroring a set-1 field of the same
    /// stem.
    /// </summary>
    public decimal balance2 { get; set; }

    public decimal instal2 { get; set; }

    public decimal ln_mtd_cap_adj2 { get; set; }

    public decimal ln_mtd_cap2 { get; set; }

    public decimal ln_mtd_int_adj2 { get; set; }

    public decimal ln_mtd_int2 { get; set; }

    public decimal ln_perc2 { get; set; }

    public decimal ln_tot_cap2 { get; set; }

    public decimal ln_tot_int2 { get; set; }

    public decimal orig_amt2 { get; set; }

    /// <summary>
    /// A stored value, not derived from the paired figures in this class.
    /// </summary>
    public decimal diff { get; set; }

    /// <summary>
    /// The constants are in the same order as the properties, one for each.
    /// </summary>
    internal static class Columns
    {
        public const string pay_freq = "\"pay-freq\"";
        public const string emp_code = "\"emp-code\"";
        public const string item_code = "\"item-code\"";
        public const string @ref = "\"ref\"";
        public const string ln_type = "\"ln-type\"";
        /// <summary>
        /// The digit suffix stays attached without a hyphen, so orig_amt1 maps to "orig-amt1".
        /// </summary>
        public const string orig_amt1 = "\"orig-amt1\"";
        public const string balance1 = "\"balance1\"";
        public const string descrip = "\"descrip\"";
        public const string instal1 = "\"instal1\"";
        public const string lease_vote = "\"lease-vote\"";
        public const string ln_acc_no = "\"ln-acc-no\"";
        public const string ln_date = "\"ln-date\"";
        public const string ln_fdf = "\"ln-fdf\"";
        public const string ln_mtd_cap1 = "\"ln-mtd-cap1\"";
        public const string ln_mtd_cap_adj1 = "\"ln-mtd-cap-adj1\"";
        public const string ln_mtd_int1 = "\"ln-mtd-int1\"";
        public const string ln_mtd_int_adj1 = "\"ln-mtd-int-adj1\"";
        public const string ln_payee = "\"ln-payee\"";
        public const string ln_pds_left = "\"ln-pds-left\"";
        public const string ln_perc1 = "\"ln-perc1\"";
        public const string ln_perc_tax = "\"ln-perc-tax\"";
        public const string ln_period = "\"ln-period\"";
        public const string ln_settle_date = "\"ln-settle-date\"";
        public const string ln_tot_cap1 = "\"ln-tot-cap1\"";
        public const string ln_tot_int1 = "\"ln-tot-int1\"";
        public const string balance2 = "\"balance2\"";
        public const string instal2 = "\"instal2\"";
        public const string ln_mtd_cap_adj2 = "\"ln-mtd-cap-adj2\"";
        public const string ln_mtd_cap2 = "\"ln-mtd-cap2\"";
        public const string ln_mtd_int_adj2 = "\"ln-mtd-int-adj2\"";
        public const string ln_mtd_int2 = "\"ln-mtd-int2\"";
        public const string ln_perc2 = "\"ln-perc2\"";
        public const string ln_tot_cap2 = "\"ln-tot-cap2\"";
        public const string ln_tot_int2 = "\"ln-tot-int2\"";
        public const string orig_amt2 = "\"orig-amt2\"";
        public const string diff = "\"diff\"";
    }
}
