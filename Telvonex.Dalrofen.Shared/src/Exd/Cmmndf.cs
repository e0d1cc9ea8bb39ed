#nullable enable
using System;
using System.ComponentModel;
using Telvonex.Dalrofen.Dba.Schema;
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    ///     Order Notes File
    /// </summary>
    [TableMetadata("PUB.cmmndf", "exd",Description="Order Notes File")]
    internal class Cmmndf
    {
        /// <summary>
        ///     Company Number. (Company Number)
        /// </summary>
        public int company { get; set; }

        /// <summary>
        ///     Not anymore used. (Code)
        /// </summary>
        public int code { get; set; }

        /// <summary>
        ///     Narrative entered, terms, reasons for order cancellations. (Narrative)
        /// </summary>
        public string descr { get; set; } = string.Empty;

        /// <summary>
        ///     Effective Date. (Effective Date)
        /// </summary>
        public DateTime eff_date { get; set; } = DateTime.MinValue;

        /// <summary>
        ///     Not used anymore. (Effective Date and Time)
        /// </summary>
        public DateTime eff_datetime { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Quoted column names for the order notes table. code is listed after eff_date, so match
        /// entries by name.
        /// </summary>
        internal static class Columns
        {
            public const string company = @"""company""";
            public const string descr = @"""descr""";
            public const string eff_date = @"""eff-date""";
            public const string code = @"""code""";
            public const string eff_datetime = @"""eff-datetime""";
        }
    }
}
