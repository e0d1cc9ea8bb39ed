/*
 * Holds one row of the PUB.mundca table, which its attribute describes as attorney batch detail,
 * as a plain class with one settable property for each column. The nested Columns class gives the
 * real column names, double-quoted and hyphenated, because the C# property names use underscores
 * where the columns use hyphens. Every property starts at an empty string, zero or
 * DateTime.MinValue, so a new instance holds no nulls.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.mundca", "inc", Description = "Attorney Batch Detail")]
    internal class Mundca
    {

        public int batch_no { get; set; } = 0;
        public int seq { get; set; } = 0;
        public decimal acc { get; set; } = 0m;
        public int bmf_type { get; set; } = 0;
        public DateTime tr_date { get; set; } = DateTime.MinValue;
        /// <summary>
        /// The @ prefix lets the C# keyword ref serve as the property name, while the column itself
        /// is plain ref.
        /// </summary>
        public string @ref { get; set; } = string.Empty;
        public decimal amt { get; set; } = 0m;
        public decimal interest { get; set; } = 0m;
        public decimal collect { get; set; } = 0m;
        public decimal vat { get; set; } = 0m;
        public int dt { get; set; } = 0;
        public int company { get; set; } = 0;
        public string code { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string batch_no = "\"batch-no\"";
            public const string seq = "\"seq\"";
            public const string acc = "\"acc\"";
            public const string bmf_type = "\"bmf-type\"";
            public const string tr_date = "\"tr-date\"";
            public const string @ref = "\"ref\"";
            public const string amt = "\"amt\"";
            public const string interest = "\"interest\"";
            public const string collect = "\"collect\"";
            public const string vat = "\"vat\"";
            public const string dt = "\"dt\"";
            public const string company = "\"company\"";
            public const string code = "\"code\"";
        }
    }
}
