/*
 * Maps one row of PUB.muncrn, the credit notes file, to four properties, with Columns supplying
 * each property's quoted column name. When a row is built in code, void_reason starts empty and
 * rec_date starts at DateTime.MinValue.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using DTOs = System.ComponentModel.DataAnnotations.Schema;
using META = Telvonex.Dalrofen.Shared.Metadata;
namespace Telvonex.Dalrofen.Shared.Entities.Rec  // Credit Notes File
{
    [META.TableMetadata("PUB.muncrn", "rec",
        Description = "Credit Notes File")]
    internal class Muncrn
    {
        #region " Columns constants generator "
        internal static class Columns
        {
            public const string mcno = "\"mcno\"";
            public const string rec_date = "\"rec-date\"";
            public const string recno = "\"recno\"";
            public const string void_reason = "\"void-reason\"";
        }
        #endregion
        #region " Fields "
        public int mcno { get; set; }
        public DateTime rec_date { get; set; } = DateTime.MinValue;
        public int recno { get; set; }
        public string void_reason { get; set; } = string.Empty;
        #endregion
    }
}
