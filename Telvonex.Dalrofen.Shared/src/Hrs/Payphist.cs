/*
 * Holds one row of PUB.payphist as a flat record of fifty-one settable properties with no
 * behaviour of its own. Columns holds one quoted, hyphenated constant for each property. The
 * constants are listed in a different order from the properties, so code should pick a column by
 * constant name, never by position.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.payphist", "hrs", Description = "History of changes to Post file")]
    internal class Payphist
    {
        /// <summary>
        /// dept, division, section, unit, work_area and cost_centre are plain integers; nothing
        /// here checks that they match rows anywhere else.
        /// </summary>
        public int dept { get; set; }
        /// <summary>
        /// grad_nr and old_grad_nr are separate strings; setting one does not touch the other.
        /// </summary>
        public string grad_nr { get; set; } = string.Empty;
        public string major { get; set; } = string.Empty;
        public string occupation { get; set; } = string.Empty;
        public int po_exper { get; set; }
        /// <summary>
        /// The bool flags, such as po_frozen, po_halfday, po_time and po_vacant, default to false,
        /// so an unset flag reads as off.
        /// </summary>
        public bool po_frozen { get; set; }
        public bool po_halfday { get; set; }
        public decimal po_hours { get; set; }
        public bool po_time { get; set; }
        public bool po_vacant { get; set; }
        public string scale { get; set; } = string.Empty;
        public int workdays { get; set; }
        public int po_bonus_icf { get; set; }
        public bool po_budget_ind { get; set; }
        public string po_budget_major { get; set; } = string.Empty;
        public string po_minor { get; set; } = string.Empty;
        public decimal po_adv_budget { get; set; }
        public int function { get; set; }
        public bool po_wca_otime { get; set; }
        public int chg_no { get; set; }
        public string name { get; set; } = string.Empty;
        public int st_page { get; set; }
        public int level { get; set; }
        public decimal salary { get; set; }
        /// <summary>
        /// Every DateTime in this class starts at DateTime.MinValue and keeps it until assigned.
        /// That covers po_dat_chg, po_dat_fro, po_dat_gra, po_dat_vac, frozen_fr_date and
        /// frozen_to_date.
        /// </summary>
        public DateTime po_dat_chg { get; set; } = DateTime.MinValue;
        public int division { get; set; }
        public int section { get; set; }
        public int unit { get; set; }
        public int sc_level { get; set; }
        public string budget_scale { get; set; } = string.Empty;
        public string po_comment { get; set; } = string.Empty;
        public DateTime po_dat_fro { get; set; } = DateTime.MinValue;
        public DateTime po_dat_gra { get; set; } = DateTime.MinValue;
        public DateTime po_dat_vac { get; set; } = DateTime.MinValue;
        public string po_id_chg { get; set; } = string.Empty;
        public string po_mc_nr { get; set; } = string.Empty;
        public string po_qual { get; set; } = string.Empty;
        public string po_remark { get; set; } = string.Empty;
        public string po_sys { get; set; } = string.Empty;
        /// <summary>
        /// occup_cat and occup_level are ints whose column names match Payocc.occup_cat and
        /// Payocl.occup_level.
        /// </summary>
        public int occup_cat { get; set; }
        public int occup_level { get; set; }
        public string old_grad_nr { get; set; } = string.Empty;
        /// <summary>
        /// frozen_fr_date and frozen_to_date are independent. No check here keeps one before the
        /// other, and neither is tied to po_frozen.
        /// </summary>
        public DateTime frozen_fr_date { get; set; } = DateTime.MinValue;
        public DateTime frozen_to_date { get; set; } = DateTime.MinValue;
        public bool requires_auth { get; set; }
        public int work_area { get; set; }
        public string budparent { get; set; } = string.Empty;
        public int cost_centre { get; set; }
        public string vacant_rules { get; set; } = string.Empty;
        public bool responsible_head { get; set; }
        /// <summary>
        /// post_cat is text with the same column name as Paypcf.post_cat.
        /// </summary>
        public string post_cat { get; set; } = string.Empty;

        internal static class Columns
        {
            /// <summary>
            /// When adding a column, add the property above and a constant here in the quoted
            /// hyphenated form, such as "grad-nr" for grad_nr, so each property keeps exactly one
            /// matching constant.
            /// </summary>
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
            public const string po_bonus_icf = "\"po-bonus-icf\"";
            public const string po_budget_ind = "\"po-budget-ind\"";
            public const string po_budget_major = "\"po-budget-major\"";
            public const string po_minor = "\"po-minor\"";
            public const string po_adv_budget = "\"po-adv-budget\"";
            public const string budget_scale = "\"budget-scale\"";
            public const string function = "\"function\"";
            public const string po_wca_otime = "\"po-wca-otime\"";
            public const string chg_no = "\"chg-no\"";
            public const string name = "\"name\"";
            public const string st_page = "\"st-page\"";
            public const string level = "\"level\"";
            public const string salary = "\"salary\"";
            public const string division = "\"division\"";
            public const string section = "\"section\"";
            public const string unit = "\"unit\"";
            public const string sc_level = "\"sc-level\"";
            public const string occup_cat = "\"occup-cat\"";
            public const string occup_level = "\"occup-level\"";
            public const string old_grad_nr = "\"old-grad-nr\"";
            public const string work_area = "\"work-area\"";
            public const string frozen_fr_date = "\"frozen-fr-date\"";
            public const string frozen_to_date = "\"frozen-to-date\"";
            public const string requires_auth = "\"requires-auth\"";
            public const string budparent = "\"budparent\"";
            public const string cost_centre = "\"cost-centre\"";
            public const string vacant_rules = "\"vacant-rules\"";
            public const string responsible_head = "\"responsible-head\"";
            public const string post_cat = "\"post-cat\"";
        }
    }
}
