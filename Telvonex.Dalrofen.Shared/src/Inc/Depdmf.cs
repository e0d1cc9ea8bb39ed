/*
 * Maps one row of PUB.depdmf, keyed by dmf_type, dmf_date and dmf_receipt together, with name,
 * address and three decimal amounts as plain properties. company is stored but is not part of the
 * key. The nested Columns class gives each column name double-quoted and hyphenated for SQL.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.depdmf", "inc", Description = "Builders Master File")]
    internal class Depdmf
    {
        public int dmf_type { get; set; } // int, primary key
        /// <summary>
        /// A date forms part of the key, so a row left at DateTime.MinValue still yields a key
        /// containing that value. Set the date before relying on the key.
        /// </summary>
        public DateTime dmf_date { get; set; } = DateTime.MinValue; // date, primary key
        public int dmf_receipt { get; set; } // int, primary key
        public string dmf_surname { get; set; } = string.Empty; // varchar size: 20
        public string dmf_init { get; set; } = string.Empty; // varchar size: 5
        public int dmf_erf { get; set; } // int
        /// <summary>
        /// dmf_org_amt, dmf_ref_amt and dmf_jnl_amt are stored separately, and no remaining amount
        /// is derived from them here.
        /// </summary>
        public decimal dmf_org_amt { get; set; } // decimal
        public decimal dmf_ref_amt { get; set; } // decimal
        public decimal dmf_jnl_amt { get; set; } // decimal
        /// <summary>
        /// The address is held as three fixed lines of up to 20 characters each, plus a postcode of
        /// up to five characters.
        /// </summary>
        public string dmf_add1 { get; set; } = string.Empty; // varchar size: 20
        public string dmf_add2 { get; set; } = string.Empty; // varchar size: 20
        public string dmf_add3 { get; set; } = string.Empty; // varchar size: 20
        public string dmf_postcode { get; set; } = string.Empty; // varchar size: 5
        public int dmf_seq { get; set; } // int
        public int company { get; set; } // int

        public Depdmf()
        { }

        internal static class Columns
        {
            public const string dmf_type = "\"dmf-type\"";
            public const string dmf_date = "\"dmf-date\"";
            public const string dmf_receipt = "\"dmf-receipt\"";
            public const string dmf_surname = "\"dmf-surname\"";
            public const string dmf_init = "\"dmf-init\"";
            public const string dmf_erf = "\"dmf-erf\"";
            public const string dmf_org_amt = "\"dmf-org-amt\"";
            public const string dmf_ref_amt = "\"dmf-ref-amt\"";
            public const string dmf_jnl_amt = "\"dmf-jnl-amt\"";
            public const string dmf_add1 = "\"dmf-add1\"";
            public const string dmf_add2 = "\"dmf-add2\"";
            public const string dmf_add3 = "\"dmf-add3\"";
            public const string dmf_postcode = "\"dmf-postcode\"";
            public const string dmf_seq = "\"dmf-seq\"";
            public const string company = "\"company\"";
        }
    }
}
