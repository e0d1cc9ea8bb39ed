/*
 * Maps one PUB.munbcf row describing a cycle by cy_code: its description, its due, bill, start,
 * end and receipt dates, a period number and two message texts. It has no logic. Columns gives the
 * quoted column names.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// Billing Cycle Masterfile. [Shared.Entities.Inc]
    /// </summary>
    [TableMetadata("PUB.munbcf", "inc", Description = "Billing Cycle Masterfile")]
    internal class Munbcf
    {
        internal static class Columns
        {
            public const string cy_code = "\"cy-code\"";
            public const string descrip = "\"descrip\"";
            public const string due_date = "\"due-date\"";
            public const string bill_date = "\"bill-date\"";
            public const string period = "\"period\"";
            public const string start_date = "\"start-date\"";
            public const string end_date = "\"end-date\"";
            public const string receipt_date = "\"receipt-date\"";
            public const string mes_eng = "\"mes-eng\"";
            public const string mes_afr = "\"mes-afr\"";
        }
        /// <summary>
        /// cy_code is text and has the same name and type in Munbch and Munbco.
        /// </summary>
        public string cy_code { get; set; } = String.Empty;
        public string descrip { get; set; } = String.Empty;
        /// <summary>
        /// All five dates default to DateTime.MinValue, so an unset date sorts before every real
        /// one.
        /// </summary>
        public DateTime due_date { get; set; } = DateTime.MinValue;
        public DateTime bill_date { get; set; } = DateTime.MinValue;
        public int    period { get; set; }
        public DateTime start_date { get; set; } = DateTime.MinValue;
        public DateTime end_date { get; set; } = DateTime.MinValue;
        public DateTime receipt_date { get; set; } = DateTime.MinValue;
        public string mes_eng { get; set; } = String.Empty;
        public string mes_afr { get; set; } = String.Empty;
    }
}
