/*
 * Holds one row of PUB.paypost as a property bag of text, int, decimal, bool and DateTime values,
 * with a nested Columns class holding the double-quoted, hyphenated column name for each property.
 * The class has no methods. Every property starts at string.Empty, 0, 0m, false or
 * DateTime.MinValue, so a new instance contains no nulls and unset dates read as
 * DateTime.MinValue. Property names replace the column's hyphens with underscores, so po_dat_chg
 * pairs with the constant holding "po-dat-chg".
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    /// <summary>
    /// The attribute records the table name PUB.paypost, the "hrs" argument and the description
    /// text. The class is internal to its assembly.
    /// </summary>
    [TableMetadata("PUB.paypost", "hrs", Description = "Approved Posts File")]
    internal class Paypost
    {
        /// <summary>
        /// dept is an int, as in Paypmfaf, so the two can be compared directly. By contrast,
        /// cost_centre further down is an int here but a decimal in Paypmfaf.
        /// </summary>
        public int dept { get; set; } = 0;
        public string grad_nr { get; set; } = string.Empty;
        public string major { get; set; } = string.Empty;
        public string occupation { get; set; } = string.Empty;
        public int po_exper { get; set; } = 0;
        /// <summary>
        /// po_frozen is a plain flag, and the frozen period is held separately in po_dat_fro,
        /// frozen_fr_date and frozen_to_date. The class does not keep these in step, so setting the
        /// flag leaves the dates at DateTime.MinValue unless they are set as well.
        /// </summary>
        public bool po_frozen { get; set; } = false;
        public bool po_halfday { get; set; } = false;
        /// <summary>
        /// po_hours and po_hours_day are decimals, so they can hold fractional hours such as 7.5,
        /// while workdays is a whole-number int.
        /// </summary>
        public decimal po_hours { get; set; } = 0m;
        public string po_comment { get; set; } = string.Empty;
        public DateTime po_dat_chg { get; set; } = DateTime.MinValue;
        public DateTime po_dat_fro { get; set; } = DateTime.MinValue;
        public DateTime po_dat_gra { get; set; } = DateTime.MinValue;
        public DateTime po_dat_vac { get; set; } = DateTime.MinValue;
        public string po_id_chg { get; set; } = string.Empty;
        public string po_mc_nr { get; set; } = string.Empty;
        public string po_qual { get; set; } = string.Empty;
        public string po_remark { get; set; } = string.Empty;
        public string po_sys { get; set; } = string.Empty;
        public bool po_time { get; set; } = false;
        public bool po_vacant { get; set; } = false;
        public string scale { get; set; } = string.Empty;
        public int workdays { get; set; } = 0;
        /// <summary>
        /// PO_BONUS_ICF is the only property in this class written in upper case, matching its
        /// upper-case column constant.
        /// </summary>
        public int PO_BONUS_ICF { get; set; } = 0;
        public bool po_budget_ind { get; set; } = false;
        public string po_budget_major { get; set; } = string.Empty;
        public string po_minor { get; set; } = string.Empty;
        public decimal po_adv_budget { get; set; } = 0m;
        public string budget_scale { get; set; } = string.Empty;
        public int function { get; set; } = 0;
        public bool po_wca_otime { get; set; } = false;
        public int st_page { get; set; } = 0;
        public int level { get; set; } = 0;
        public string descr { get; set; } = string.Empty;
        public string name { get; set; } = string.Empty;
        public string parent { get; set; } = string.Empty;
        public decimal salary { get; set; } = 0m;
        /// <summary>
        /// olg_grad_nr is a second string field alongside grad_nr with the same type, so values can
        /// move between them without conversion.
        /// </summary>
        public string olg_grad_nr { get; set; } = string.Empty;
        public string occ_code { get; set; } = string.Empty;
        public decimal po_hours_day { get; set; } = 0m;
        public int po_l_cat { get; set; } = 0;
        public int category { get; set; } = 0;
        public int division { get; set; } = 0;
        public int section { get; set; } = 0;
        public int unit { get; set; } = 0;
        public int sc_level { get; set; } = 0;
        public int occup_cat { get; set; } = 0;
        public int occup_level { get; set; } = 0;
        public int work_area { get; set; } = 0;
        public int skills_area { get; set; } = 0;
        /// <summary>
        /// dead_post and dead_post_date are independent: the flag defaults to false and the date to
        /// DateTime.MinValue, and nothing here makes one change with the other.
        /// </summary>
        public bool dead_post { get; set; } = false;
        public DateTime dead_post_date { get; set; } = DateTime.MinValue;
        /// <summary>
        /// super_post, super_assist_post, parent and budparent are plain strings. This class does
        /// not enforce any link they make to other rows.
        /// </summary>
        public string super_post { get; set; } = string.Empty;
        public string super_assist_post { get; set; } = string.Empty;
        public string region { get; set; } = string.Empty;
        public DateTime frozen_fr_date { get; set; } = DateTime.MinValue;
        public DateTime frozen_to_date { get; set; } = DateTime.MinValue;
        public bool requires_auth { get; set; } = false;
        public string budparent { get; set; } = string.Empty;
        public int cost_centre { get; set; } = 0;
        public string vacant_rules { get; set; } = string.Empty;
        public bool responsible_head { get; set; } = false;
        public string post_cat { get; set; } = string.Empty;

        /// <summary>
        /// Columns lists the quoted names in its own order, which differs from the property order;
        /// for example, po_comment comes right after occupation. Constants are reached by name, so
        /// the order has no effect.
        /// </summary>
        internal static class Columns
        {
            public const string dept = "\"dept\"";
            public const string grad_nr = "\"grad-nr\"";
            public const string major = "\"major\"";
            public const string occupation = "\"occupation\"";
            public const string po_comment = "\"po-comment\"";
            public const string po_dat_chg = "\"po-dat-chg\"";
            public const string po_dat_fro = "\"po-dat-fro\"";
            public const string po_dat_gra = "\"po-dat-gra\"";
            public const string po_dat_vac = "\"po-dat-vac\"";
            public const string po_exper = "\"po-exper\"";
            public const string po_frozen = "\"po-frozen\"";
            public const string po_halfday = "\"po-halfday\"";
            public const string po_hours = "\"po-hours\"";
            public const string po_id_chg = "\"po-id-chg\"";
            public const string po_mc_nr = "\"po-mc-nr\"";
            public const string po_qual = "\"po-qual\"";
            public const string po_remark = "\"po-remark\"";
            public const string po_sys = "\"po-sys\"";
            public const string po_time = "\"po-time\"";
            public const string po_vacant = "\"po-vacant\"";
            public const string scale = "\"scale\"";
            public const string workdays = "\"workdays\"";
            /// <summary>
            /// In standard SQL a quoted identifier is case-sensitive, so "PO-BONUS-ICF" must keep
            /// its upper case to name the same column.
            /// </summary>
            public const string PO_BONUS_ICF = "\"PO-BONUS-ICF\"";
            public const string po_budget_ind = "\"po-budget-ind\"";
            public const string po_budget_major = "\"po-budget-major\"";
            public const string po_minor = "\"po-minor\"";
            public const string po_adv_budget = "\"po-adv-budget\"";
            public const string budget_scale = "\"budget-scale\"";
            public const string function = "\"function\"";
            public const string po_wca_otime = "\"po-wca-otime\"";
            public const string st_page = "\"st-page\"";
            public const string level = "\"level\"";
            public const string descr = "\"descr\"";
            public const string name = "\"name\"";
            public const string salary = "\"salary\"";
            public const string po_hours_day = "\"po-hours-day\"";
            public const string po_l_cat = "\"po-l-cat\"";
            public const string category = "\"category\"";
            public const string parent = "\"parent\"";
            public const string division = "\"division\"";
            public const string section = "\"section\"";
            public const string unit = "\"unit\"";
            public const string sc_level = "\"sc-level\"";
            public const string occup_cat = "\"occup-cat\"";
            public const string occup_level = "\"occup-level\"";
            public const string olg_grad_nr = "\"olg-grad-nr\"";
            public const string work_area = "\"work-area\"";
            public const string occ_code = "\"occ-code\"";
            public const string skills_area = "\"skills-area\"";
            public const string dead_post = "\"dead-post\"";
            public const string dead_post_date = "\"dead-post-date\"";
            public const string super_post = "\"super-post\"";
            public const string super_assist_post = "\"super-assist-post\"";
            public const string region = "\"region\"";
            public const string frozen_fr_date = "\"frozen-fr-date\"";
            public const string frozen_to_date = "\"frozen-to-date\"";
            public const string requires_auth = "\"requires-auth\"";
            public const string budparent = "\"budparent\"";
            public const string cost_centre = "\"cost-centre\"";
            public const string vacant_rules = "\"vacant-rules\"";
            public const string responsible_head = "\"responsible-head\"";
            /// <summary>
            /// post_cat ends the list. Adding a column needs a property above and a constant here,
            /// spelled with hyphens and surrounding double quotes.
            /// </summary>
            public const string post_cat = "\"post-cat\"";
        }
    }
}
