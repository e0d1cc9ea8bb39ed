/*
 * Maps one row of PUB.munmjf, a journal setup record, to properties: an account, type, ident, a
 * contra_gl string, company and a decimal percentage. The quoted column names are in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// munmjf. Municipal Journal Setup
    /// </summary>
    [TableMetadata("PUB.munmjf", "inc", Description = "Municipal Journal Setup")]
    internal class Munmjf
    {
        public decimal acc { get; set; }

        public int type { get; set; }

        public string ident { get; set; } = string.Empty;

        /// <summary>
        /// contra_gl is stored as text, not a number, while the account value acc is a decimal.
        /// </summary>
        public string contra_gl { get; set; } = string.Empty;

        public int company { get; set; }

        public decimal percentage { get; set; }

        internal static class Columns
        {
            public const string acc = "\"acc\"";
            public const string type = "\"type\"";
            public const string ident = "\"ident\"";
            public const string contra_gl = "\"contra-gl\"";
            public const string company = "\"company\"";
            public const string percentage = "\"percentage\"";
        }
    }
}
