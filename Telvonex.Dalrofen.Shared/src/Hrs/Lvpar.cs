using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Maps the leave post parameter table; it has the same columns as Lvepar minus e-type and plus
/// lv-status, so any change here should be checked against that class as well.
/// </summary>
[TableMetadata("PUB.lvpar", "hrs", Description = "Leave Post Parameter")]
internal class Lvpar
{
    /// <summary>
    /// Grad Nr gradeCircleSmall
    /// Lvpar/lvGradNr/lv-grad-nr
    /// </summary>
    public string lv_grad_nr { get; set; } = string.Empty;

    /// <summary>
    /// Long type
    /// Lvpar/lvType/lv-type
    /// </summary>
    public string lv_type { get; set; } = string.Empty;

    /// <summary>
    /// Cycle lvcycle
    /// Lvpar/lvCycle/lv-cycle
    /// </summary>
    public int lv_cycle { get; set; }

    /// <summary>
    /// Creation date lvcreatedate
    /// Lvpar/lvCreDate/lv-cr-date
    /// </summary>
    public DateTime lv_cr_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Carry Over tickcarryOver
    /// Lvpar/lvCarryOver/lv-carry-over
    /// </summary>
    public int lv_carry_over { get; set; }

    /// <summary>
    /// No. of F days ticknoOfFDays
    /// Lvpar/lvFDays/lv-f-days
    /// </summary>
    public int lv_f_days { get; set; }

    /// <summary>
    /// No. of H days ticknoOfHDays
    /// Lvpar/lvHDays/lv-h-days
    /// </summary>
    public int lv_h_days { get; set; }

    /// <summary>
    /// Max. accum lvmaxaccum
    /// Lvpar/lvMaxAccum/lv-max-accum
    /// </summary>
    public int lv_max_accum { get; set; }

    /// <summary>
    /// Comp. days lvcompdays
    /// Lvpar/lvCompDays/lv-comp-days
    /// </summary>
    public int lv_comp_days { get; set; }

    /// <summary>
    /// Comp cycle lvcompcycle
    /// Lvpar/lvCompCycle/lv-comp-cycle
    /// </summary>
    public int lv_comp_cycle { get; set; }

    /// <summary>
    /// Po sys lvpoSys
    /// Lvpar/lvPoSys/lv-po-sys
    /// </summary>
    public string lv_po_sys { get; set; } = string.Empty;

    /// <summary>
    /// Max leave lvmaxLeave
    /// Lvpar/lvMaxLeave/lv-max-leave
    /// </summary>
    public int lv_max_leave { get; set; }

    /// <summary>
    /// Max Sale lvmaxSale
    /// Lvpar/lvMaxSale/lv-max-sale
    /// </summary>
    public int lv_max_sale { get; set; }

    /// <summary>
    /// Cr Mthly lvcrMthly
    /// Lvpar/lvCrMthly/lv-cr-mthly
    /// </summary>
    public bool lv_cr_mthly { get; set; }

    /// <summary>
    /// Remainder lvremainder
    /// Lvpar/lvRemainder/lv-remainder
    /// </summary>
    public int lv_remainder { get; set; }

    /// <summary>
    /// Cal days lvcalDays
    /// Lvpar/lvCalDays/lv-cal-days
    /// </summary>
    public bool lv_cal_days { get; set; }

    /// <summary>
    /// Sat lvsat
    /// Lvpar/lvSat/lv-sat
    /// </summary>
    public bool lv_sat { get; set; }

    /// <summary>
    /// Sun lvsun
    /// Lvpar/lvSun/lv-sun
    /// </summary>
    public bool lv_sun { get; set; }

    /// <summary>
    /// Pubh lvpubh
    /// Lvpar/lvPubh/lv-pubh
    /// </summary>
    public bool lv_pubh { get; set; }

    /// <summary>
    /// Appt rules Lvpar/lvApptRule/appt-rules
    /// </summary>
    public int appt_rules { get; set; }

    /// <summary>
    /// Term rules Lvpar/lvTermRules/term-rules
    /// </summary>
    public bool term_rules { get; set; }

    /// <summary>
    /// Yrs service Lvpar/lvYrsService/yrs-service
    /// </summary>
    public bool yrs_service { get; set; }

    /// <summary>
    /// Update payroll lvupdatePayroll
    /// Lvpar/lvUpdatePayroll/lv-update-payroll
    /// </summary>
    public bool lv_update_payroll { get; set; }

    /// <summary>
    /// Med cert lvmedCert
    /// Lvpar/lvMedCert/lv-med-cert
    /// </summary>
    public bool lv_med_cert { get; set; }

    /// <summary>
    /// Days med cert lvdaysMedCert
    /// Lvpar/lvDaysMedCert/lv-days-med-cert
    /// </summary>
    public int lv_days_med_cert { get; set; }

    /// <summary>
    /// Nxt cde Lvpar/lvNxtCode/lv-nxt-cde
    /// </summary>
    public string lv_nxt_cde { get; set; } = string.Empty;

    /// <summary>
    /// Update ic lvupdateIc
    /// Lvpar/lvUpdateIc/lv-update-ic
    /// </summary>
    public int lv_update_ic { get; set; }

    /// <summary>
    /// No repeats lvnoRepeats
    /// Lvpar/lvNoRepeats/no-repeats
    /// </summary>
    public int no_repeats { get; set; }

    /// <summary>
    /// Status
    /// Lvpar/lvStatus/lv-status
    /// </summary>
    public bool lv_status { get; set; }

    /// <summary>
    /// Cycle type Lvpar/lvCycleType/lv-cyc-type
    /// </summary>
    public string lv_cyc_type { get; set; } = string.Empty;

    /// <summary>
    /// Comp cyc type Lvpar/lvCompCycType/lv-comp-cyc-type
    /// </summary>
    public string lv_comp_cyc_type { get; set; } = string.Empty;

    /// <summary>
    /// Cmp ltype
    /// Lvpar/lvComplType/lv-comp-ltype
    /// </summary>
    public string lv_comp_ltype { get; set; } = string.Empty;

    /// <summary>
    /// Max ltype
    /// Lvpar/lvMaxLtype/lv-max-ltype
    /// </summary>
    public string lv_max_ltype { get; set; } = string.Empty;

    /// <summary>
    /// Each constant carries its double quotes because the column names contain hyphens; bare names
    /// would not parse as identifiers.
    /// </summary>
    internal static class Columns
    {
        // Primary Key & Identifiers
        public const string lv_grad_nr = "\"lv-grad-nr\"";
        /// <summary>
        /// Together with lv_grad_nr this is grouped under the primary key heading, as in Lvepar.
        /// </summary>
        public const string lv_type = "\"lv-type\"";

        // Leave Core Settings
        public const string lv_cycle = "\"lv-cycle\"";
        /// <summary>
        /// An unset date property stays DateTime.MinValue, so that value is what gets written for
        /// it.
        /// </summary>
        public const string lv_cr_date = "\"lv-cr-date\"";
        public const string lv_carry_over = "\"lv-carry-over\"";

        // Leave Day Types
        public const string lv_f_days = "\"lv-f-days\"";
        /// <summary>
        /// F and H day counts are separate int columns.
        /// </summary>
        public const string lv_h_days = "\"lv-h-days\"";

        // Accruals & Limits
        public const string lv_max_accum = "\"lv-max-accum\"";
        /// <summary>
        /// Comp days and comp cycle are held apart from lv-cycle and the accumulation limit.
        /// </summary>
        public const string lv_comp_days = "\"lv-comp-days\"";
        public const string lv_comp_cycle = "\"lv-comp-cycle\"";
        /// <summary>
        /// These limits are ints, so whole days only.
        /// </summary>
        public const string lv_max_leave = "\"lv-max-leave\"";
        public const string lv_max_sale = "\"lv-max-sale\"";

        // Toggles & Flags
        public const string lv_cr_mthly = "\"lv-cr-mthly\"";
        /// <summary>
        /// Grouped with the flags, but po-sys is a string and remainder is an int.
        /// </summary>
        public const string lv_po_sys = "\"lv-po-sys\"";
        public const string lv_remainder = "\"lv-remainder\"";
        public const string lv_cal_days = "\"lv-cal-days\"";
        /// <summary>
        /// Weekend and public-holiday inclusion are separate bools.
        /// </summary>
        public const string lv_sat = "\"lv-sat\"";
        public const string lv_sun = "\"lv-sun\"";
        public const string lv_pubh = "\"lv-pubh\"";

        // Business Rules & Restrictions
        public const string appt_rules = "\"appt-rules\"";
        public const string term_rules = "\"term-rules\"";
        public const string yrs_service = "\"yrs-service\"";
        /// <summary>
        /// These columns come in a different order from Lvepar, so any positional mapping between
        /// the two classes would mismatch.
        /// </summary>
        public const string lv_update_payroll = "\"lv-update-payroll\"";
        public const string lv_med_cert = "\"lv-med-cert\"";
        public const string lv_days_med_cert = "\"lv-days-med-cert\"";
        /// <summary>
        /// The next code is held as a string.
        /// </summary>
        public const string lv_nxt_cde = "\"lv-nxt-cde\"";
        public const string lv_update_ic = "\"lv-update-ic\"";
        /// <summary>
        /// Like Lvepar, this column has no lv- prefix.
        /// </summary>
        public const string no_repeats = "\"no-repeats\"";
        /// <summary>
        /// This column exists only in this table and has no counterpart in Lvepar.
        /// </summary>
        public const string lv_status = "\"lv-status\"";

        // Cycle Sub-Types
        public const string lv_cyc_type = "\"lv-cyc-type\"";
        /// <summary>
        /// String sub-types that go alongside the int cycle counts.
        /// </summary>
        public const string lv_comp_cyc_type = "\"lv-comp-cyc-type\"";
        /// <summary>
        /// Holds a leave type code as a string.
        /// </summary>
        public const string lv_comp_ltype = "\"lv-comp-ltype\"";
        /// <summary>
        /// Holds a leave type code as a string.
        /// </summary>
        public const string lv_max_ltype = "\"lv-max-ltype\"";
    }
}
