/*
 * Represents one unit row of PUB.debmal, keyed by company, property and unit_no, as plain settable
 * properties with no behaviour. The nested Columns class holds the double-quoted column names for
 * SQL text. Three members start with a capital letter: Area_per_sqm, Current_tenant and
 * Deposit_date. Their column literals keep that capital too.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.debmal", "inc", Description = "DEBTOR MALL UNIT INFORMATION")]
    internal class Debmal
    {
        public int company { get; set; } // int, primary key
        public int property { get; set; } // int, primary key
        /// <summary>
        /// unit_no is the int key part. unit_alpha is a separate text field of up to five
        /// characters and is not part of the key.
        /// </summary>
        public int unit_no { get; set; } // int, primary key
        public string unit_alpha { get; set; } = string.Empty; // varchar size: 5
        public string office_type { get; set; } = string.Empty; // varchar size: 12
        /// <summary>
        /// The four key_no slots are fixed columns rather than a list, each holding up to ten
        /// characters. An unused slot stays an empty string.
        /// </summary>
        public string key_no1 { get; set; } = string.Empty; // varchar size: 10
        public string key_no2 { get; set; } = string.Empty; // varchar size: 10
        public string key_no3 { get; set; } = string.Empty; // varchar size: 10
        public string key_no4 { get; set; } = string.Empty; // varchar size: 10
        /// <summary>
        /// The value is an int, so fractional square metres cannot be held here.
        /// </summary>
        public int Area_per_sqm { get; set; } // int
        public bool electric_meter { get; set; } // logical
        /// <summary>
        /// The three tenant fields have different size limits of 20, 20 and 25, and none of these
        /// limits is enforced by the property.
        /// </summary>
        public string previous_tenant { get; set; } = string.Empty; // varchar size: 20
        public string Current_tenant { get; set; } = string.Empty; // varchar size: 20
        public string next_tenant { get; set; } = string.Empty; // varchar size: 25
        public int debtor_code { get; set; } // int
        /// <summary>
        /// deposit is a flag that sits beside deposit_amt and Deposit_date. The class does not keep
        /// these three consistent with each other.
        /// </summary>
        public bool deposit { get; set; } // logical
        public decimal deposit_amt { get; set; } // decimal
        public int lease_length { get; set; } // int
        public DateTime lease_expiry { get; set; } = DateTime.MinValue; // date
        public bool lease_renewable { get; set; } // logical
        public bool sublease { get; set; } // logical
        public bool standard_lease { get; set; } // logical
        public bool rent_override { get; set; } // logical
        public DateTime escalation_date { get; set; } = DateTime.MinValue; // date
        public DateTime Deposit_date { get; set; } = DateTime.MinValue; // date
        public bool start_rent { get; set; } // logical

        public Debmal() { }

        internal static class Columns
        {
            public const string company = "\"company\"";
            public const string property = "\"property\"";
            public const string unit_no = "\"unit-no\"";
            public const string unit_alpha = "\"unit-alpha\"";
            public const string office_type = "\"office-type\"";
            public const string key_no1 = "\"key-no1\"";
            public const string key_no2 = "\"key-no2\"";
            public const string key_no3 = "\"key-no3\"";
            public const string key_no4 = "\"key-no4\"";
            public const string Area_per_sqm = "\"Area-per-sqm\"";
            public const string electric_meter = "\"electric-meter\"";
            public const string previous_tenant = "\"previous-tenant\"";
            /// <summary>
            /// The literal keeps the capital C exactly as written, and the same holds for
            /// "Area-per-sqm" and "Deposit-date"; changing the case changes the text sent.
            /// </summary>
            public const string Current_tenant = "\"Current-tenant\"";
            public const string next_tenant = "\"next-tenant\"";
            public const string debtor_code = "\"debtor-code\"";
            public const string deposit = "\"deposit\"";
            public const string deposit_amt = "\"deposit-amt\"";
            public const string lease_length = "\"lease-length\"";
            /// <summary>
            /// These constants are not in property order, since lease_renewable comes before
            /// lease_expiry. Pair each constant with its property by name, not by position.
            /// </summary>
            public const string lease_renewable = "\"lease-renewable\"";
            public const string lease_expiry = "\"lease-expiry\"";
            public const string sublease = "\"sublease\"";
            public const string standard_lease = "\"standard-lease\"";
            public const string rent_override = "\"rent-override\"";
            public const string escalation_date = "\"escalation-date\"";
            public const string Deposit_date = "\"Deposit-date\"";
            public const string start_rent = "\"start-rent\"";
        }
    }
}
