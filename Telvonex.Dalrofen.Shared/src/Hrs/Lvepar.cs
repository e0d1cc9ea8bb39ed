using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Maps the leave category parameter table; every property name is the column name with hyphens
/// turned into underscores, and the quoted names in Columns are the ones SQL must use.
/// </summary>
[TableMetadata("PUB.lvepar", "hrs", Description = "Leave Category Parameter")]
internal class Lvepar
{
    /// <summary>
    /// Grad Nr gradeCircleSmall
    /// Lvepar/lvCategory/lvCatId/gradeCircleSmallgrad-nr
    /// </summary>
    public string lv_grad_nr { get; set; } = string.Empty;

    /// <summary>
    /// Long type
    /// Lvepar/lvCategory/lvCatId/longCardTypelv-type
    /// </summary>
    public string lv_type { get; set; } = string.Empty;

    /// <summary>
    /// Cycle lvcycle
    /// Lvepar/lvCycle/lv-cycle
    /// </summary>
    public int lv_cycle { get; set; }

    /// <summary>
    /// Creation date lvcreatedate
    /// Lvepar/lvCreateDate/lv-cr-date
    /// </summary>
    public DateTime lv_cr_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Carry Over tickcarryOver
    /// Lvepar/lvCarryOver/lv-carry-over
    /// </summary>
    public int lv_carry_over { get; set; }

    /// <summary>
    /// No. of F days ticknoOfFDays
    /// Lvepar/lvFDays/lv-f-days
    /// </summary>
    public int lv_f_days { get; set; }

    /// <summary>
    /// No. of H days ticknoOfHDays
    /// Lvepar/lvHDays/lv-h-days
    /// </summary>
    public int lv_h_days { get; set; }

    /// <summary>
    /// Max. accum lvmaxaccum
    /// Lvepar/lvMaxAccum/lv-max-accum
    /// </summary>
    public int lv_max_accum { get; set; }

    /// <summary>
    /// Comp. days lvcompdays
    /// Lvepar/lvCompDays/lv-comp-days
    /// </summary>
    public int lv_comp_days { get; set; }

    /// <summary>
    /// Comp cycle lvcompcycle
    /// Lvepar/lvCompCycle/lv-comp-cycle
    /// </summary>
    public int lv_comp_cycle { get; set; }

    /// <summary>
    /// Po sys lvpoSys
    /// Lvepar/lvPoSys/lv-po-sys
    /// </summary>
    public string lv_po_sys { get; set; } = string.Empty;

    /// <summary>
    /// Max leave lvmaxLeave
    /// Lvepar/lvMaxLeave/lv-max-leave
    /// </summary>
    public int lv_max_leave { get; set; }

    /// <summary>
    /// Max Sale lvmaxSale
    /// Lvepar/lvMaxSale/lv-max-sale
    /// </summary>
    public int lv_max_sale { get; set; }

    /// <summary>
    /// Cr Mthly lvcrMthly
    /// Lvepar/lvCrMthly/lv-cr-mthly
    /// </summary>
    public bool lv_cr_mthly { get; set; }

    /// <summary>
    /// Remainder lvremainder
    /// Lvepar/lvRemainder/lv-remainder
    /// </summary>
    public int lv_remainder { get; set; }

    /// <summary>
    /// Cal days lvcalDays
    /// Lvepar/lvCalDays/lv-cal-days
    /// </summary>
    public bool lv_cal_days { get; set; }

    /// <summary>
    /// Sat lvsat
    /// Lvepar/lvSat/lv-sat
    /// </summary>
    public bool lv_sat { get; set; }

    /// <summary>
    /// Sun lvsun
    /// Lvepar/lvSun/lv-sun
    /// </summary>
    public bool lv_sun { get; set; }

    /// <summary>
    /// Pubh lvpubh
    /// Lvepar/lvPubh/lv-pubh
    /// </summary>
    public bool lv_pubh { get; set; }

    /// <summary>
    /// Appt rules Lvepar/lvApptRule/appt-rules
    /// </summary>
    public int appt_rules { get; set; }

    /// <summary>
    /// Term rules Lvepar/lvTermRules/term-rules
    /// </summary>
    public bool term_rules { get; set; }

    /// <summary>
    /// Yrs service Lvepar/lvYrsService/yrs-service
    /// </summary>
    public bool yrs_service { get; set; }

    /// <summary>
    /// e type lvetype
    /// Lvepar/lvEType/e-type
    /// </summary>
    public string e_type { get; set; } = string.Empty;

    /// <summary>
    /// Days med cert lvdaysMedCert
    /// Lvepar/lvDaysMedCert/lv-days-med-cert
    /// </summary>
    public int lv_days_med_cert { get; set; }

    /// <summary>
    /// Med cert lvmedCert
    /// Lvepar/lvMedCert/lv-med-cert
    /// </summary>
    public bool lv_med_cert { get; set; }

    /// <summary>
    /// Update payroll lvupdatePayroll
    /// Lvepar/lvUpdatePayroll/lv-update-payroll
    /// </summary>
    public bool lv_update_payroll { get; set; }

    /// <summary>
    /// Nxt cde Lvepar/lvNxtCode/lv-nxt-cde
    /// </summary>
    public string lv_nxt_cde { get; set; } = string.Empty;

    /// <summary>
    /// Update ic lvupdateIc
    /// Lvepar/lvUpdateIc/lv-update-ic
    /// </summary>
    public int lv_update_ic { get; set; }

    /// <summary>
    /// No repeats lvnoRepeats
    /// Lvepar/lvNoRepeats/no-repeats
    /// </summary>
    public int no_repeats { get; set; }

    /// <summary>
    /// Cycle type Lvepar/lvCycleType/lv-cyc-type
    /// </summary>
    public string lv_cyc_type { get; set; } = string.Empty;

    /// <summary>
    /// Comp cyc type Lvepar/lvCompCycType/lv-comp-cyc-type
    /// </summary>
    public string lv_comp_cyc_type { get; set; } = string.Empty;

    /// <summary>
    /// Cmp ltype
    /// Lvepar/lvComplType/lv-comp-ltype
    /// </summary>
    public string lv_comp_ltype { get; set; } = string.Empty;

    /// <summary>
    /// Max ltype
    /// Lvepar/lvMaxLtype/lv-max-ltype
    /// </summary>
    public string lv_max_ltype { get; set; } = string.Empty;
    /// <summary>
    /// Column names keep their hyphens, so each constant carries its own double quotes; putting
    /// them into SQL unquoted would be read as subtraction.
    /// </summary>
    internal static class Columns
    {
        // Primary Key & Identifiers
        public const string lv_grad_nr = "\"lv-grad-nr\"";
        /// <summary>
        /// Together with lv_grad_nr this is grouped under the primary key heading, so a lookup
        /// needs both values.
        /// </summary>
        public const string lv_type = "\"lv-type\"";

        // Core Settings
        public const string lv_cycle = "\"lv-cycle\"";
        /// <summary>
        /// The matching property defaults to DateTime.MinValue, so an unset date is written as that
        /// value rather than as null.
        /// </summary>
        public const string lv_cr_date = "\"lv-cr-date\"";
        /// <summary>
        /// Carry over is stored as an int here, while the day-type flags that follow are bools.
        /// </summary>
        public const string lv_carry_over = "\"lv-carry-over\"";

        // Leave Day Types
        public const string lv_f_days = "\"lv-f-days\"";
        /// <summary>
        /// The F and H day counts sit in separate columns and are not combined into one total.
        /// </summary>
        public const string lv_h_days = "\"lv-h-days\"";

        // Accruals & Limits
        public const string lv_max_accum = "\"lv-max-accum\"";
        /// <summary>
        /// Comp days and comp cycle hold their own values, apart from lv_cycle and lv_max_accum.
        /// </summary>
        public const string lv_comp_days = "\"lv-comp-days\"";
        public const string lv_comp_cycle = "\"lv-comp-cycle\"";
        /// <summary>
        /// Max leave and max sale are ints, so whole days only; fractional limits cannot be stored.
        /// </summary>
        public const string lv_max_leave = "\"lv-max-leave\"";
        public const string lv_max_sale = "\"lv-max-sale\"";

        // Toggles & Flags
        public const string lv_cr_mthly = "\"lv-cr-mthly\"";
        /// <summary>
        /// The heading says flags, but this one is a string and lv_remainder is an int; only the
        /// Boolean properties map to true or false.
        /// </summary>
        public const string lv_po_sys = "\"lv-po-sys\"";
        public const string lv_remainder = "\"lv-remainder\"";
        public const string lv_cal_days = "\"lv-cal-days\"";
        /// <summary>
        /// Sat, Sun and public-holiday are three separate Boolean columns, each read on its own.
        /// </summary>
        public const string lv_sat = "\"lv-sat\"";
        public const string lv_sun = "\"lv-sun\"";
        public const string lv_pubh = "\"lv-pubh\"";

        // Rules
        public const string appt_rules = "\"appt-rules\"";
        public const string term_rules = "\"term-rules\"";
        public const string yrs_service = "\"yrs-service\"";
        /// <summary>
        /// e-type appears only in this table; Lvpar has lv-status in its place.
        /// </summary>
        public const string e_type = "\"e-type\"";

        // Leave Restrictions & Payroll
        public const string lv_days_med_cert = "\"lv-days-med-cert\"";
        public const string lv_med_cert = "\"lv-med-cert\"";
        public const string lv_update_payroll = "\"lv-update-payroll\"";
        /// <summary>
        /// Holds a string code; nothing in this record ties it to a row in another table.
        /// </summary>
        public const string lv_nxt_cde = "\"lv-nxt-cde\"";
        public const string lv_update_ic = "\"lv-update-ic\"";
        /// <summary>
        /// The column is named no-repeats with no lv- prefix, even though most of its neighbours
        /// carry one.
        /// </summary>
        public const string no_repeats = "\"no-repeats\"";

        // Cycle Sub-Types
        public const string lv_cyc_type = "\"lv-cyc-type\"";
        /// <summary>
        /// Cycle sub-types are strings that go alongside the int lv-cycle and lv-comp-cycle counts.
        /// </summary>
        public const string lv_comp_cyc_type = "\"lv-comp-cyc-type\"";
        public const string lv_comp_ltype = "\"lv-comp-ltype\"";
        public const string lv_max_ltype = "\"lv-max-ltype\"";
    }
}
