/*
 * Holds one lender row from PUB.lrlrf: int_ext and an int lender code, a name, three address
 * lines, pcode and company. The lender field is an int here, as in Lrlmf, Lrdcf, Lrgltr and Lrtdh.
 * The class only carries values.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    /// Entity for PUB.lrlrf
    /// Lender File
    /// </summary>

    [TableMetadata("PUB.lrlrf", "exd", Description = "Lender File")]

    internal class Lrlrf
    {
        public string int_ext { get; set; } = string.Empty;

        /// <summary>
        /// Lender Code
        /// </summary>

        public int lender { get; set; }

        /// <summary>
        /// Name
        /// </summary>

        public string name { get; set; } = string.Empty;

        /// <summary>
        /// Addr1
        /// </summary>

        public string addr1 { get; set; } = string.Empty;

        /// <summary>
        /// Addr2
        /// </summary>

        public string addr2 { get; set; } = string.Empty;

        /// <summary>
        /// Addr3
        /// </summary>

        public string addr3 { get; set; } = string.Empty;

        /// <summary>
        /// Pcode
        /// </summary>

        public string pcode { get; set; } = string.Empty;

        public int company { get; set; }

        /// <summary>
        /// Quoted column names; addr1 to addr3 keep their digits with no hyphen, matching their
        /// columns.
        /// </summary>
        internal static class Columns
        {
            public const string int_ext = "\"int-ext\"";
            public const string lender = "\"lender\"";
            public const string name = "\"name\"";
            public const string addr1 = "\"addr1\"";
            public const string addr2 = "\"addr2\"";
            public const string addr3 = "\"addr3\"";
            public const string pcode = "\"pcode\"";
            public const string company = "\"company\"";
        }
    }
}
