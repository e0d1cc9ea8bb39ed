/*
 * Holds one PUB.farbudflnk row: an asset_code, a src and int_ext text, lender and loan ints, an
 * amt decimal and a company int. Columns gives each quoted, hyphenated column name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.farbudflnk", "exd", Description = "F Asset Funding Link Table")]
    internal class Farbudflnk
    {
        /// <summary>
        /// asset_code is decimal, the same type as Faramf.code, so the two compare without
        /// conversion.
        /// </summary>
        public decimal asset_code { get; set; } = 0;
        public string src { get; set; } = string.Empty;
        public string int_ext { get; set; } = string.Empty;
        public int lender { get; set; } = 0;
        public int loan { get; set; } = 0;
        public decimal amt { get; set; } = 0;
        public int company { get; set; } = 0;
        internal static class Columns
        {
            public const string asset_code = "\"asset-code\"";
            public const string src = "\"src\"";
            public const string int_ext = "\"int-ext\"";
            public const string lender = "\"lender\"";
            public const string loan = "\"loan\"";
            public const string amt = "\"amt\"";
            public const string company = "\"company\"";
        }
    }
}
