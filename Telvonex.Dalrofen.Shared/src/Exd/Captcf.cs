#nullable enable
using System;
using System.ComponentModel;
using Telvonex.Dalrofen.Dba.Schema;
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    ///     Capex Batch Header File
    /// </summary>
    [TableMetadata("PUB.captcf", "exd",Description="Capex Batch Header File")]
    internal class Captcf
    {
        /// <summary>
        ///     Capex accounting period. (Period)
        /// </summary>
        public int acc_pd { get; set; }

        /// <summary>
        ///     Batch date. (Batch Date)
        /// </summary>
        public DateTime batch_date { get; set; } = DateTime.MinValue;

        /// <summary>
        ///     Batch number. (Batch Number)
        /// </summary>
        public int batch_no { get; set; }

        /// <summary>
        ///     Batch status. (1=captured etc.)
        /// </summary>
        public string batch_status { get; set; } = string.Empty;

        /// <summary>
        ///     Batch total amount. (Batch Total)
        /// </summary>
        public decimal batch_tot { get; set; }

        /// <summary>
        ///     Batch type. (Batch Type)
        /// </summary>
        public int batch_type { get; set; }

        /// <summary>
        ///     Balancing total amount. (Balancing Total)
        /// </summary>
        public decimal comp_tot { get; set; }

        /// <summary>
        ///     Descrption. (Description)
        /// </summary>
        public string descrip { get; set; } = string.Empty;

        /// <summary>
        ///     Company number. (Company number)
        /// </summary>
        public int company { get; set; }

        /// <summary>
        /// Quoted column names for the capex batch header table, which is PUB.captcf.
        /// </summary>
        internal static class Columns
        {
            public const string acc_pd = @"""acc-pd""";
            public const string batch_date = @"""batch-date""";
            public const string batch_no = @"""batch-no""";
            /// <summary>
            /// batch_status is held as text, not a number, so compare it as a string.
            /// </summary>
            public const string batch_status = @"""batch-status""";
            public const string batch_tot = @"""batch-tot""";
            public const string batch_type = @"""batch-type""";
            public const string comp_tot = @"""comp-tot""";
            public const string descrip = @"""descrip""";
            public const string company = @"""company""";
        }
    }
}
