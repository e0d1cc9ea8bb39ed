/*
 * Maps one row of PUB.muncqf, a receipting cheque listing, to properties, with the nested Columns
 * class giving the quoted database name for each one. It carries no logic. Strings start empty and
 * rec_date starts at DateTime.MinValue.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using DTOs = System.ComponentModel.DataAnnotations.Schema;
using META = Telvonex.Dalrofen.Shared.Metadata;
namespace Telvonex.Dalrofen.Shared.Entities.Rec  // Receipting Cheque Listings
{
    [META.TableMetadata("PUB.muncqf", "rec",
        Description = "Receipting Cheque Listings")]
    internal class Muncqf
    {
        #region " Columns constants generator "
        /// <summary>
        /// The values are quoted because hyphenated names like chq-no and trans-seq are only valid
        /// SQL identifiers in double quotes. The constant names replace each hyphen with an
        /// underscore to match the properties.
        /// </summary>
        internal static class Columns
        {
            public const string chq_no = "\"chq-no\"";
            public const string drawer = "\"drawer\"";
            public const string mcno = "\"mcno\"";
            public const string recno = "\"recno\"";
            public const string amt = "\"amt\"";
            public const string bank = "\"bank\"";
            public const string bank_code = "\"bank-code\"";
            public const string trans_seq = "\"trans-seq\"";
            public const string rec_status = "\"rec-status\"";
            public const string rec_date = "\"rec-date\"";
            public const string opcode = "\"opcode\"";
            public const string type = "\"type\"";
            public const string cur_code = "\"cur-code\"";
            public const string rate = "\"rate\"";
            public const string cur_amount = "\"cur-amount\"";
            public const string cur_change = "\"cur-change\"";
        }
        #endregion
        #region " Fields "
        /// <summary>
        /// The cheque number is an int, so any leading zeros in its text form are not kept.
        /// </summary>
        public int chq_no { get; set; }
        public string drawer { get; set; } = string.Empty;
        public int mcno { get; set; }
        public int recno { get; set; }
        public decimal amt { get; set; }
        public string bank { get; set; } = string.Empty;
        public string bank_code { get; set; } = string.Empty;
        public int trans_seq { get; set; }
        public string rec_status { get; set; } = string.Empty;
        public DateTime rec_date { get; set; } = DateTime.MinValue;
        public string opcode { get; set; } = string.Empty;
        public string type { get; set; } = string.Empty;
        public string cur_code { get; set; } = string.Empty;
        /// <summary>
        /// rate, cur_amount and cur_change are decimals, so converted amounts keep exact decimal
        /// digits; the class does not work any of them out from amt.
        /// </summary>
        public decimal rate { get; set; }
        public decimal cur_amount { get; set; }
        public decimal cur_change { get; set; }
        #endregion
    }
}
