/*
 * Maps one row of PUB.munrctctr, the daily receipt control file, to properties, with Columns
 * giving each property's quoted column name. Besides the cash total, it holds separate decimal
 * amounts for the note columns R200 down to R10, as well as coins, po_orders, cheques and
 * dir_deps.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using DTOs = System.ComponentModel.DataAnnotations.Schema;
using META = Telvonex.Dalrofen.Shared.Metadata;
namespace Telvonex.Dalrofen.Shared.Entities.Rec  // Receipting Daily Control File. (Receipts Control File)
{
    [META.TableMetadata("PUB.munrctctr", "rec",
        Description = "Receipting Daily Control File. (Receipts Control File)")]
    internal class Munrctctr
    {
        #region " Columns constants generator "
        internal static class Columns
        {
            public const string mcno = "\"mcno\"";
            public const string rec_date = "\"rec-date\"";
            public const string valid = "\"valid\"";
            public const string cash = "\"cash\"";
            public const string rec_status = "\"rec-status\"";
            public const string pp_ser_no = "\"pp-ser-no\"";
            public const string pp_amt = "\"pp-amt\"";
            /// <summary>
            /// Names such as R200 begin with a capital letter, which the double quotes keep exact;
            /// the hyphenated names need the quotes just to be valid.
            /// </summary>
            public const string R200 = "\"R200\"";
            public const string R100 = "\"R100\"";
            public const string R50 = "\"R50\"";
            public const string R20 = "\"R20\"";
            public const string R10 = "\"R10\"";
            public const string coins = "\"coins\"";
            public const string po_orders = "\"po-orders\"";
            public const string cheques = "\"cheques\"";
            public const string dir_deps = "\"dir-deps\"";
            public const string eff_date = "\"eff-date\"";
            public const string eff_datetime = "\"eff-datetime\"";
        }
        #endregion
        #region " Fields "
        public int mcno { get; set; }
        public DateTime rec_date { get; set; } = DateTime.MinValue;
        /// <summary>
        /// valid is a plain bool with no check behind it in this class.
        /// </summary>
        public bool valid { get; set; }
        /// <summary>
        /// cash and the R200 to coins fields are stored independently. The class does not add the
        /// denominations up, so cash equals their sum only if the writer set it that way.
        /// </summary>
        public decimal cash { get; set; }
        public string rec_status { get; set; } = string.Empty;
        public string pp_ser_no { get; set; } = string.Empty;
        public decimal pp_amt { get; set; }
        public decimal R200 { get; set; }
        public decimal R100 { get; set; }
        public decimal R50 { get; set; }
        public decimal R20 { get; set; }
        public decimal R10 { get; set; }
        public decimal coins { get; set; }
        public decimal po_orders { get; set; }
        public decimal cheques { get; set; }
        public decimal dir_deps { get; set; }
        public DateTime eff_date { get; set; } = DateTime.MinValue;
        public DateTime eff_datetime { get; set; } = DateTime.MinValue;
        #endregion
    }
}
