/*
 * Holds one row of PUB.munglbr, which its attribute describes as general ledger budget
 * transactions. It has six settable properties and their quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.munglbr", "inc", Description = "Consumers General Ledger Budget Transactons")]
    internal class Munglbr
    {

        public string prog_name { get; set; } = string.Empty;
        /// <summary>
        /// d_or_c is a free string; nothing in this class limits which values it may hold.
        /// </summary>
        public string d_or_c { get; set; } = string.Empty;
        public DateTime tr_date { get; set; } = DateTime.MinValue;
        public string account { get; set; } = string.Empty;
        public decimal amount { get; set; } = 0m;
        public int company { get; set; } = 0;

        internal static class Columns
        {
            /// <summary>
            /// amount is listed first here but fifth among the properties, so do not pair columns
            /// with properties by position.
            /// </summary>
            public const string amount = "\"amount\"";
            public const string prog_name = "\"prog-name\"";
            public const string d_or_c = "\"d-or-c\"";
            public const string tr_date = "\"tr-date\"";
            public const string account = "\"account\"";
            public const string company = "\"company\"";
        }
    }
}
