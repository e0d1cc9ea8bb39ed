/*
 * Maps one row of PUB.hlmst, keyed by the int app_no, to a wide set of settable properties for an
 * applicant, a spouse, a reference person and several addresses. The class holds data only: no
 * property validates, trims or derives anything, and the text sizes noted beside the fields are
 * not enforced. Strings start empty, dates start at DateTime.MinValue and numbers start at zero.
 * The nested Columns class supplies the double-quoted, hyphenated column names, though not in
 * property order.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;
using System.Collections.Generic;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.hlmst", "inc", Description = "Waiting List Master. (Housing waiting list mater file)")]
    internal class Hlmst
    {
        /// <summary>
        /// app_no is the only field marked as key, while acc and appl_id are ordinary columns here.
        /// </summary>
        public int app_no { get; set; } // int, primary key
        /// <summary>
        /// Applicant fields start with appl_ or app_, and spouse fields start with spouse_ or sp_.
        /// The prefixes are not uniform, so search for both forms.
        /// </summary>
        public string appl_name { get; set; } = string.Empty; // varchar size: 50
        public string spouse_name { get; set; } = string.Empty; // varchar size: 50
        /// <summary>
        /// phone has no appl_ prefix but sits with the applicant contact fields, and pairs with
        /// sp_phone below.
        /// </summary>
        public string phone { get; set; } = string.Empty; // varchar size: 50
        public string appl_cell { get; set; } = string.Empty; // varchar size: 50
        public string sp_phone { get; set; } = string.Empty; // varchar size: 50
        public string sp_cell { get; set; } = string.Empty; // varchar size: 50
        /// <summary>
        /// appl_dob and sp_dob default to DateTime.MinValue, so an unset value cannot be told apart
        /// from a stored MinValue.
        /// </summary>
        public DateTime appl_dob { get; set; } = DateTime.MinValue; // date
        public DateTime sp_dob { get; set; } = DateTime.MinValue; // date
        /// <summary>
        /// appl_income and sp_income are stored separately, and no combined figure is kept.
        /// </summary>
        public decimal appl_income { get; set; } // decimal
        public decimal sp_income { get; set; } // decimal
        public string marriage_cert_no { get; set; } = string.Empty; // varchar size: 20
        public DateTime marriage_date { get; set; } = DateTime.MinValue; // date
        public string appl_occupation { get; set; } = string.Empty; // varchar size: 50
        public string sp_occupation { get; set; } = string.Empty; // varchar size: 50
        public string bus_addr { get; set; } = string.Empty; // varchar size: 50
        /// <summary>
        /// no_of_dep and years are plain ints with no range check, so negative values are accepted.
        /// </summary>
        public int no_of_dep { get; set; } // int
        public int years { get; set; } // int
        public decimal amount { get; set; } // decimal
        public string nature { get; set; } = string.Empty; // varchar size: 50
        public string other_stands { get; set; } = string.Empty; // varchar size: 50
        public string other_info { get; set; } = string.Empty; // varchar size: 50
        public string ref_name { get; set; } = string.Empty; // varchar size: 50
        public string ref_phone { get; set; } = string.Empty; // varchar size: 50
        public string relation { get; set; } = string.Empty; // varchar size: 50
        /// <summary>
        /// There are three address groups, each with three lines: app_addr, res_addr and ref_addr.
        /// Only app_addr has its own postcode field, app_pcode, and pcod is a separate column.
        /// </summary>
        public string app_addr1 { get; set; } = string.Empty; // varchar size: 50
        public string app_addr2 { get; set; } = string.Empty; // varchar size: 50
        public string app_addr3 { get; set; } = string.Empty; // varchar size: 50
        public string app_pcode { get; set; } = string.Empty; // varchar size: 50
        public string res_addr1 { get; set; } = string.Empty; // varchar size: 50
        public string res_addr2 { get; set; } = string.Empty; // varchar size: 50
        public string res_addr3 { get; set; } = string.Empty; // varchar size: 50
        public string ref_addr1 { get; set; } = string.Empty; // varchar size: 50
        public string ref_addr2 { get; set; } = string.Empty; // varchar size: 50
        public string ref_addr3 { get; set; } = string.Empty; // varchar size: 50
        public string pcod { get; set; } = string.Empty; // varchar size: 50
        /// <summary>
        /// acc is a decimal here, as it is in Deblease and Dogdmf, and it is not part of this key.
        /// </summary>
        public decimal acc { get; set; } // decimal
        public bool staff { get; set; } // logical
        public string email { get; set; } = string.Empty; // varchar size: 50
        public int cons_code { get; set; } // int
        /// <summary>
        /// allocated and active are text fields of up to 50 characters rather than booleans, so
        /// they hold whatever strings the table stores.
        /// </summary>
        public string allocated { get; set; } = string.Empty; // varchar size: 50
        public string active { get; set; } = string.Empty; // varchar size: 50
        /// <summary>
        /// code allows up to 50 characters here, while Hldesc.code is limited to six.
        /// </summary>
        public string code { get; set; } = string.Empty; // varchar size: 50
        public string appl_id { get; set; } = string.Empty; // varchar size: 50
        public string spouse_id { get; set; } = string.Empty; // varchar size: 50
        /// <summary>
        /// app_date and renew_date are independent, and nothing here sets renew_date from app_date.
        /// </summary>
        public DateTime app_date { get; set; } = DateTime.MinValue; // date
        public DateTime renew_date { get; set; } = DateTime.MinValue; // date
        public string mstatus { get; set; } = string.Empty; // varchar size: 50
        public string gender { get; set; } = string.Empty; // varchar size: 50
        public string stand_no { get; set; } = string.Empty; // varchar size: 50
        /// <summary>
        /// rec_no is text, while rec_amount is decimal and rec_date is a DateTime. The three are
        /// not checked against each other.
        /// </summary>
        public string rec_no { get; set; } = string.Empty; // varchar size: 50
        public DateTime rec_date { get; set; } = DateTime.MinValue; // date
        public decimal rec_amount { get; set; } // decimal

        public Hlmst() { }

        internal static class Columns
        {
            /// <summary>
            /// These literals follow a different order from the properties; for example, amount
            /// comes after other_stands. Match constants to properties by name.
            /// </summary>
            public const string app_no = "\"app-no\"";
            public const string appl_name = "\"appl-name\"";
            public const string spouse_name = "\"spouse-name\"";
            public const string phone = "\"phone\"";
            public const string appl_cell = "\"appl-cell\"";
            public const string sp_phone = "\"sp-phone\"";
            public const string sp_cell = "\"sp-cell\"";
            public const string appl_dob = "\"appl-dob\"";
            public const string sp_dob = "\"sp-dob\"";
            public const string appl_income = "\"appl-income\"";
            public const string sp_income = "\"sp-income\"";
            /// <summary>
            /// Each literal here is the property name with every underscore turned into a hyphen,
            /// as in "marriage-cert-no", and wrapped in double quotes.
            /// </summary>
            public const string marriage_cert_no = "\"marriage-cert-no\"";
            public const string marriage_date = "\"marriage-date\"";
            public const string appl_occupation = "\"appl-occupation\"";
            public const string sp_occupation = "\"sp-occupation\"";
            public const string bus_addr = "\"bus-addr\"";
            public const string no_of_dep = "\"no-of-dep\"";
            public const string years = "\"years\"";
            public const string nature = "\"nature\"";
            public const string other_stands = "\"other-stands\"";
            public const string amount = "\"amount\"";
            public const string other_info = "\"other-info\"";
            public const string ref_name = "\"ref-name\"";
            public const string ref_phone = "\"ref-phone\"";
            public const string relation = "\"relation\"";
            public const string app_addr1 = "\"app-addr1\"";
            public const string app_addr2 = "\"app-addr2\"";
            public const string app_addr3 = "\"app-addr3\"";
            public const string app_pcode = "\"app-pcode\"";
            public const string res_addr1 = "\"res-addr1\"";
            public const string res_addr2 = "\"res-addr2\"";
            public const string res_addr3 = "\"res-addr3\"";
            public const string ref_addr1 = "\"ref-addr1\"";
            public const string ref_addr2 = "\"ref-addr2\"";
            public const string ref_addr3 = "\"ref-addr3\"";
            public const string pcod = "\"pcod\"";
            public const string acc = "\"acc\"";
            public const string staff = "\"staff\"";
            public const string email = "\"email\"";
            public const string cons_code = "\"cons-code\"";
            public const string allocated = "\"allocated\"";
            public const string active = "\"active\"";
            public const string code = "\"code\"";
            public const string appl_id = "\"appl-id\"";
            public const string spouse_id = "\"spouse-id\"";
            public const string mstatus = "\"mstatus\"";
            public const string gender = "\"gender\"";
            public const string app_date = "\"app-date\"";
            public const string renew_date = "\"renew-date\"";
            public const string stand_no = "\"stand-no\"";
            public const string rec_no = "\"rec-no\"";
            public const string rec_date = "\"rec-date\"";
            public const string rec_amount = "\"rec-amount\"";
        }
    }
}
