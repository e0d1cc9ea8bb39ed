using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Holds an employee's leave balance for one year and one leave type.
/// </summary>
[TableMetadata("PUB.lvyrb", "hrs", Description = "Leave Year Balance")]
internal class Lvyrb
{
    /// <summary>
    /// Year year
    /// Lvyrb/lvYear/lvy-year
    /// </summary>
    public int lvy_year { get; set; }

    /// <summary>
    /// Emp code leaveEmployee
    /// Lvyrb/lvEmpCode/lvy-emp-code
    /// </summary>
    public int lvy_emp_code { get; set; }

    /// <summary>
    /// Type leaveLongType
    /// Lvyrb/lvType/lvy-type
    /// </summary>
    public string lvy_type { get; set; } = string.Empty;

    /// <summary>
    /// Po sys lvpoSys
    /// Lvyrb/lvPoSys/lvy-po-sys
    /// </summary>
    public string lvy_po_sys { get; set; } = string.Empty;

    /// <summary>
    /// F accum lvfAccum
    /// Lvyrb/lvFAccum/lvy-f-accum
    /// </summary>
    public decimal lvy_f_accum { get; set; }

    /// <summary>
    /// H accum lvhAccum
    /// Lvyrb/lvHAccum/lvy-h-accum
    /// </summary>
    public decimal lvy_h_accum { get; set; }
    
    /// <summary>
    /// Comp accum lvcompAccum
    /// Lvyrb/lvCompAccum/lvy-comp-accum
    /// </summary>
    public decimal lvy_comp_accum { get; set; }

    /// <summary>
    /// Stat cr date leaveCreateDate
    /// Lvyrb/lvStatCrDate/lvy-stat-cr-date
    /// </summary>
    public DateTime lvy_stat_cr_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Taken leaveTaken
    /// Lvyrb/lvTaken/lvy-taken
    /// </summary>
    public decimal lvy_taken { get; set; }

    /// <summary>
    /// Last date leaveEndDate
    /// Lvyrb/lvLastDate/lvy-last-date
    /// </summary>
    public DateTime lvy_last_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Ind ind
    /// Lvyrb/lvInd/lvy-ind
    /// </summary>
    public bool lvy_ind { get; set; }

    /// <summary>
    /// Bal balance
    /// Lvyrb/lvBal/lvy-bal
    /// </summary>
    public string lvy_bal { get; set; } = string.Empty;
    /// <summary>
    /// Parses lvy_bal, a list separated by semicolons, into decimals; this is derived and not a
    /// column, and it has no entry in Columns.
    /// </summary>
    public List<decimal> lvy_balValues
    {
        // A new list is built on every read, so changes made to it are never written back to
        // lvy_bal.
        get
        {
            // A null or empty lvy_bal gives an empty list rather than an exception.
            if (!string.IsNullOrEmpty(lvy_bal))
            {
                // RemoveEmptyEntries drops empty pieces, so "1;;2" gives two values rather than
                // three.
                return lvy_bal
                    .Split(';', StringSplitOptions.RemoveEmptyEntries)
                    .Select(s =>
                    {
                        // A "?" or a whitespace-only piece becomes 0, which keeps the list the
                        // same length as the stored pieces; for example, "5;?;2.5" gives [5, 0,
                        // 2.5].
                        if (string.IsNullOrWhiteSpace(s) || s == "?")
                            return 0m;
                        // Parsing uses the invariant culture, so "2.5" reads as 2.5 under any
                        // culture; any piece that cannot be parsed becomes 0.
                        return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m;
                    })
                    .ToList();
            }
            // Returns an empty collection.
            return [];
        }
    }

    /// <summary>
    /// BF F accum leaveBfFAccum
    /// Lvyrb/lvBfFAccum/lvy-bf-f-accum
    /// </summary>
    public decimal lvy_bf_f_accum { get; set; }

    /// <summary>
    /// BF Comp accum leaveBfCompAccum
    /// Lvyrb/lvBfCompAccum/lvy-bf-comp-accum
    /// </summary>
    public decimal lvy_bf_comp_accum { get; set; }

    /// <summary>
    /// BF Taken leaveBbTaken
    /// Lvyrb/lvBbTaken/lvy-bf-taken
    /// </summary>
    public decimal lvy_bf_taken { get; set; }

    /// <summary>
    /// Curr bal currentBala
    /// Lvyrb/currentBal/curr-bal
    /// </summary>
    public decimal curr_bal { get; set; }

    /// <summary>
    /// Excl bal excludeBal
    /// Lvyrb/excludeBal/excl-bal
    /// </summary>
    public decimal excl_bal { get; set; }

    /// <summary>
    /// Comp days leaveCompDays
    /// Lvyrb/lvCompDays/lvy-comp-days
    /// </summary>
    public int lvy_comp_days { get; set; }

    /// <summary>
    /// BF Comp days leaveBfCompDays
    /// Lvyrb/lvBfCompDays/lvy-bf-comp-days
    /// </summary>
    public int lvy_bf_comp_days { get; set; }
    /// <summary>
    /// Quoted names; lvy_balValues has no column and is left out on purpose.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// Year, employee and type together pick out one balance row.
        /// </summary>
        public const string lvy_year = "\"lvy-year\"";
        /// <summary>
        /// Employee code is an int.
        /// </summary>
        public const string lvy_emp_code = "\"lvy-emp-code\"";
        /// <summary>
        /// Holds a leave type code as a string.
        /// </summary>
        public const string lvy_type = "\"lvy-type\"";
        public const string lvy_po_sys = "\"lvy-po-sys\"";
        /// <summary>
        /// The accumulations are decimals, so part days are allowed.
        /// </summary>
        public const string lvy_f_accum = "\"lvy-f-accum\"";
        public const string lvy_h_accum = "\"lvy-h-accum\"";
        public const string lvy_comp_accum = "\"lvy-comp-accum\"";
        /// <summary>
        /// An unset date defaults to DateTime.MinValue.
        /// </summary>
        public const string lvy_stat_cr_date = "\"lvy-stat-cr-date\"";
        /// <summary>
        /// Taken is a decimal.
        /// </summary>
        public const string lvy_taken = "\"lvy-taken\"";
        public const string lvy_last_date = "\"lvy-last-date\"";
        /// <summary>
        /// Ind is a bool.
        /// </summary>
        public const string lvy_ind = "\"lvy-ind\"";
        /// <summary>
        /// This column holds the raw text that lvy_balValues parses.
        /// </summary>
        public const string lvy_bal = "\"lvy-bal\"";
        /// <summary>
        /// The brought-forward F accumulation, kept apart from the current one.
        /// </summary>
        public const string lvy_bf_f_accum = "\"lvy-bf-f-accum\"";
        public const string lvy_bf_comp_accum = "\"lvy-bf-comp-accum\"";
        public const string lvy_bf_taken = "\"lvy-bf-taken\"";
        /// <summary>
        /// Curr-bal and excl-bal have no lvy- prefix.
        /// </summary>
        public const string curr_bal = "\"curr-bal\"";
        public const string excl_bal = "\"excl-bal\"";
        /// <summary>
        /// Comp days are ints here, while the comp accumulations are decimals.
        /// </summary>
        public const string lvy_comp_days = "\"lvy-comp-days\"";
        /// <summary>
        /// Brought-forward comp days are an int.
        /// </summary>
        public const string lvy_bf_comp_days = "\"lvy-bf-comp-days\"";
    }
}
