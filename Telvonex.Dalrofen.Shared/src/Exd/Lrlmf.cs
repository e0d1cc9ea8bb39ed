/*
 * Holds one loan master row from PUB.lrlmf: int_ext, lender and loan fields, descriptions and an
 * approval reference, amounts and rates held as decimals, and periods and payment counts as ints.
 * It also holds several dates, two bool flags, a type code, remarks and company. Every DateTime
 * starts at DateTime.MinValue on a new instance and every decimal at zero. The nested Columns
 * class maps each property to its quoted, hyphenated database name. The class only carries values
 * and computes no balances or schedules.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    /// Entity for PUB.lrlmf
    /// Loan Master File
    /// </summary>

    [TableMetadata("PUB.lrlmf", "exd", Description = "Loan Master File")]

    internal class Lrlmf
    {
        /// <summary>
        /// int_ext is a string here and in Lrdcf, Lrlrf and Lrtdh, so it holds the same kind of
        /// value in each.
        /// </summary>
        public string int_ext { get; set; } = string.Empty;

        /// <summary>
        /// Lender
        /// </summary>

        public int lender { get; set; }

        /// <summary>
        /// Loan
        /// </summary>

        public int loan { get; set; } 

        /// <summary>
        /// Descrip
        /// </summary>

        public string descrip { get; set; } = string.Empty;

        public string approve_ref { get; set; } = string.Empty;

        public string alt_descrip { get; set; } = string.Empty;

        /// <summary>
        /// cap_amt and the other amounts below are decimal, so they keep exact decimal digits
        /// rather than binary floating-point approximations.
        /// </summary>
        public decimal cap_amt { get; set; }

        public int period { get; set; }

        public decimal int_rate { get; set; }

        public decimal install { get; set; }

        public decimal cap_repay { get; set; }

        public int pays_per_yr { get; set; }

        public decimal curr_bal { get; set; }

        public decimal int_vote_dr { get; set; }

        public decimal red_vote_dr { get; set; }

        public decimal int_vote_cr { get; set; }

        public decimal red_vote_cr { get; set; }

        public decimal cap_red_dr { get; set; }

        public decimal cap_red_cr { get; set; } 

        /// <summary>
        /// loan_date and the other DateTime fields read DateTime.MinValue until they are assigned.
        /// </summary>
        public DateTime loan_date { get; set; } = DateTime.MinValue;

        /// <summary>
        /// int_only and manual_int are the only bool columns in this entity.
        /// </summary>
        public bool int_only { get; set; }

        public int first_pay_pd { get; set; }

        public decimal bf_bal { get; set; }

        public decimal auth_amt { get; set; }

        public DateTime auth_date { get; set; } = DateTime.MinValue;

        public decimal int_amt { get; set; }

        public DateTime repay_date { get; set; } = DateTime.MinValue;
        
        public DateTime last_int_dte { get; set; } = DateTime.MinValue;
        
        /// <summary>
        /// type is a string, the same as Lrtmf.type, which pairs each type code with a description.
        /// </summary>
        public string type { get; set; } = string.Empty;

        public decimal frst_cap_pay { get; set; }

        public string remarks { get; set; } = string.Empty;

        public int company { get; set; }

        public DateTime first_red_date { get; set; } = DateTime.MinValue;

        public bool manual_int { get; set; } 

        public decimal input_int { get; set; }

        public decimal input_red { get; set; }

        /// <summary>
        /// Quoted database names. Each underscore in a property becomes a hyphen, as in
        /// first_pay_pd to "first-pay-pd" and frst_cap_pay to "frst-cap-pay".
        /// </summary>
        internal static class Columns
        {
            public const string int_ext = "\"int-ext\"";
            public const string lender = "\"lender\"";
            public const string loan = "\"loan\"";
            public const string descrip = "\"descrip\"";
            public const string approve_ref = "\"approve-ref\"";
            public const string alt_descrip = "\"alt-descrip\"";
            public const string cap_amt = "\"cap-amt\"";
            public const string period = "\"period\"";
            public const string int_rate = "\"int-rate\"";
            public const string install = "\"install\"";
            public const string cap_repay = "\"cap-repay\"";
            public const string pays_per_yr = "\"pays-per-yr\"";
            public const string curr_bal = "\"curr-bal\"";
            public const string int_vote_dr = "\"int-vote-dr\"";
            public const string red_vote_dr = "\"red-vote-dr\"";
            public const string int_vote_cr = "\"int-vote-cr\"";
            public const string red_vote_cr = "\"red-vote-cr\"";
            public const string cap_red_dr = "\"cap-red-dr\"";
            public const string cap_red_cr = "\"cap-red-cr\"";
            public const string loan_date = "\"loan-date\"";
            public const string int_only = "\"int-only\"";
            public const string first_pay_pd = "\"first-pay-pd\"";
            public const string bf_bal = "\"bf-bal\"";
            public const string auth_amt = "\"auth-amt\"";
            public const string auth_date = "\"auth-date\"";
            public const string int_amt = "\"int-amt\"";
            public const string repay_date = "\"repay-date\"";
            /// <summary>
            /// last_int_dte keeps its spelling in the column name, "last-int-dte".
            /// </summary>
            public const string last_int_dte = "\"last-int-dte\"";
            public const string type = "\"type\"";
            public const string frst_cap_pay = "\"frst-cap-pay\"";
            public const string remarks = "\"remarks\"";
            public const string company = "\"company\"";
            public const string first_red_date = "\"first-red-date\"";
            public const string manual_int = "\"manual-int\"";
            public const string input_int = "\"input-int\"";
            public const string input_red = "\"input-red\"";
        }
    }
}
