/*
 * Holds one row of PUB.mundog, which its attribute describes as the dog license master file, with
 * a Columns class of quoted database names. Strings start empty, amounts start at zero and
 * rec_date starts at DateTime.MinValue.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.mundog", "inc", Description = "Debtors Dog License File. (Dog License Master File)")]
    internal class Mundog
    {

        public string badge { get; set; } = string.Empty;
        public decimal acc { get; set; } = 0m;
        public string descrip { get; set; } = string.Empty;
        public decimal amt { get; set; } = 0m;
        /// <summary>
        /// rec_no is text, so receipt numbers compare and sort as strings, not as numbers.
        /// </summary>
        public string rec_no { get; set; } = string.Empty;
        public DateTime rec_date { get; set; } = DateTime.MinValue;
        public int company { get; set; } = 0;

        internal static class Columns
        {
            public const string badge = "\"badge\"";
            public const string acc = "\"acc\"";
            public const string descrip = "\"descrip\"";
            public const string amt = "\"amt\"";
            public const string rec_no = "\"rec-no\"";
            public const string rec_date = "\"rec-date\"";
            public const string company = "\"company\"";
        }
    }
}
