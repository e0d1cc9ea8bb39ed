/*
 * Maps one row of table PUB.iglbtcf: a batch_no with its trn_date, three decimal totals, a
 * bal_year, a batch_status and a company. Nothing here ties batch_total to total_dr and total_cr;
 * each is stored as read. Columns holds each column's quoted, hyphenated name.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglbtcf", "exd", Description = "General Ledger Virement Header File")]
    internal class Iglbtcf
    {
        #region Properties
        public int batch_no { get; set; }
        /// <summary>
        /// Starts at DateTime.MinValue until a value is assigned.
        /// </summary>
        public DateTime trn_date { get; set; } = DateTime.MinValue;
        public decimal batch_total { get; set; }
        public decimal total_dr { get; set; }
        public decimal total_cr { get; set; }
        public int bal_year { get; set; }
        public string batch_status { get; set; } = string.Empty;
        public int company { get; set; }
        #endregion

        #region Column Name Constants
        internal static class Columns
        {
            public const string batch_no = "\"batch-no\"";
            public const string trn_date = "\"trn-date\"";
            public const string batch_total = "\"batch-total\"";
            public const string total_dr = "\"total-dr\"";
            public const string total_cr = "\"total-cr\"";
            public const string bal_year = "\"bal-year\"";
            public const string batch_status = "\"batch-status\"";
            public const string company = "\"company\"";
        }
        #endregion
    }
}
