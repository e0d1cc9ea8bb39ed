#nullable enable
using System.ComponentModel;
using Telvonex.Dalrofen.Dba.Schema;
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    ///     Capex department file
    /// </summary>
    [TableMetadata("PUB.capdpt", "exd",Description="Capex department file")]
    internal class Capdpt
    {
        /// <summary>
        ///     Company number. (Company number)
        /// </summary>
        public int company { get; set; }

        /// <summary>
        ///     Department code. (Department code)
        /// </summary>
        public int dept_code { get; set; }

        /// <summary>
        ///     Department description. (Department description)
        /// </summary>
        public string dept_descr { get; set; } = string.Empty;

        /// <summary>
        /// Quoted column names for the capex department table.
        /// </summary>
        internal static class Columns
        {
            public const string company = @"""company""";
            public const string dept_code = @"""dept-code""";
            public const string dept_descr = @"""dept-descr""";
        }
    }
}
