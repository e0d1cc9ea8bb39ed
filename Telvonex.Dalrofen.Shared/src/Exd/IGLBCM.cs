/*
 * Maps one row of table PUB.iglbcm with integer company, bal_year and bc_no, a tr_date and a
 * pass_code, and a Columns class of quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglbcm", "exd", Description = "Budget Close Maintenance Recor. (Budget Close Maintenance Records)")]
    internal class Iglbcm
    {
        #region Properties
        public int company { get; set; }
        public int bal_year { get; set; }
        public int bc_no { get; set; }
        /// <summary>
        /// Starts at DateTime.MinValue, so a row whose date was never set shows that value rather
        /// than a current date.
        /// </summary>
        public DateTime tr_date { get; set; } = DateTime.MinValue;
        public string pass_code { get; set; } = string.Empty;
        #endregion

        #region Column Name Constants
        internal static class Columns
        {
            public const string company = "\"company\"";
            public const string bal_year = "\"bal-year\"";
            public const string bc_no = "\"bc-no\"";
            public const string tr_date = "\"tr-date\"";
            public const string pass_code = "\"pass-code\"";
        }
        #endregion
    }
}
