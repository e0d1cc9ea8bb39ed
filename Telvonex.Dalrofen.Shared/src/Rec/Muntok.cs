/*
 * Maps one row of PUB.muntok, the prepaid meter token table, to properties, with Columns giving
 * each property's quoted database column. Its columns repeat those of Keytok one for one and add
 * reference plus three init fields. It has no logic. Strings start empty and dates start at
 * DateTime.MinValue.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using DTOs = System.ComponentModel.DataAnnotations.Schema;
using META = Telvonex.Dalrofen.Shared.Metadata;
namespace Telvonex.Dalrofen.Shared.Entities.Rec
{
    [META.TableMetadata("PUB.muntok", "rec",
        Description = "Prepaid Meter Tokens")]
    internal class Muntok
    {
        #region " Columns constants generator "
        internal static class Columns
        {
            public const string mcno = "\"mcno\"";
            public const string rec_date = "\"rec-date\"";
            public const string tk_time = "\"tk-time\"";
            public const string meter_no = "\"meter-no\"";
            public const string tarif = "\"tarif\"";
            public const string units = "\"units\"";
            public const string elec_amt = "\"elec-amt\"";
            public const string vat_amt = "\"vat-amt\"";
            public const string free_units = "\"free-units\"";
            public const string free_amt = "\"free-amt\"";
            public const string sub_units = "\"sub-units\"";
            public const string seq = "\"seq\"";
            public const string login_code = "\"login-code\"";
            public const string response_msg = "\"response-msg\"";
            public const string recno = "\"recno\"";
            public const string token_no = "\"token-no\"";
            public const string free_reason = "\"free-reason\"";
            public const string line = "\"line\"";
            public const string rec_status = "\"rec-status\"";
            public const string bank_batch = "\"bank-batch\"";
            /// <summary>
            /// The @ escapes the C# keyword ref; the column is plain ref, held here as text.
            /// </summary>
            public const string @ref = "\"ref\"";
            public const string station_code = "\"station-code\"";
            public const string eff_date = "\"eff-date\"";
            public const string eff_datetime = "\"eff-datetime\"";
            /// <summary>
            /// init-GUID and init-dateTime contain capital letters, which the double quotes
            /// preserve exactly.
            /// </summary>
            public const string reference = "\"reference\"";
            public const string init_GUID = "\"init-GUID\"";
            public const string init_dateTime = "\"init-dateTime\"";
            public const string init_uniqueNumber = "\"init-uniqueNumber\"";
        }
        #endregion
        #region " Fields "
        public int mcno { get; set; }
        public DateTime rec_date { get; set; } = DateTime.MinValue;
        /// <summary>
        /// tk_time is text, not a DateTime, so parsing it is left to whatever reads the row.
        /// </summary>
        public string tk_time { get; set; } = string.Empty;
        public string meter_no { get; set; } = string.Empty;
        public int tarif { get; set; }
        /// <summary>
        /// units, elec_amt, vat_amt, free_units, free_amt and sub_units are decimals, which hold
        /// amounts like 10.05 exactly. The class does not relate them to one another.
        /// </summary>
        public decimal units { get; set; }
        public decimal elec_amt { get; set; }
        public decimal vat_amt { get; set; }
        public decimal free_units { get; set; }
        public decimal free_amt { get; set; }
        public decimal sub_units { get; set; }
        public int seq { get; set; }
        public string login_code { get; set; } = string.Empty;
        public string response_msg { get; set; } = string.Empty;
        public int recno { get; set; }
        public string token_no { get; set; } = string.Empty;
        public string free_reason { get; set; } = string.Empty;
        public int line { get; set; }
        public string rec_status { get; set; } = string.Empty;
        public string bank_batch { get; set; } = string.Empty;
        public string @ref { get; set; } = string.Empty;
        public string station_code { get; set; } = string.Empty;
        public DateTime eff_date { get; set; } = DateTime.MinValue;
        public DateTime eff_datetime { get; set; } = DateTime.MinValue;
        /// <summary>
        /// reference is a separate column from ref above; nothing in this class ties the two
        /// together.
        /// </summary>
        public string reference { get; set; } = string.Empty;
        /// <summary>
        /// init_GUID is a string, so it is never checked to be a valid GUID. init_dateTime is also
        /// a string rather than a DateTime, so no date parsing happens on read.
        /// </summary>
        public string init_GUID { get; set; } = string.Empty;
        public string init_dateTime { get; set; } = string.Empty;
        public string init_uniqueNumber { get; set; } = string.Empty;
        #endregion
    }
}
