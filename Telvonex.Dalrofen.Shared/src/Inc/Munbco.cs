/*
 * Maps one PUB.munbco row: a cy_code, a tr_date and a descr, with the quoted column names in
 * Columns.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// Billing Cycle. [Shared.Entities.Inc]
    /// </summary>
    [TableMetadata("PUB.munbco", "inc", Description = "Billing Cycle")]
    internal class Munbco
    {
        internal static class Columns
        {
            public const string cy_code = "\"cy-code\"";
            public const string tr_date = "\"tr-date\"";
            public const string descr = "\"descr\"";
        }
        public string cy_code { get; set; } = String.Empty;
        /// <summary>
        /// tr_date defaults to DateTime.MinValue until set.
        /// </summary>
        public DateTime tr_date { get; set; } = DateTime.MinValue;
        public string descr { get; set; } = String.Empty;
    }
}
