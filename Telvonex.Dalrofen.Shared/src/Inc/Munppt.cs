/*
 * Maps a PUB.munppt prepaid tariff row: tariff number, a group_sales text column, tariff index,
 * algorithm number and cons_cat. The quoted column names are in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// munppt. Prepaid Tarif
    /// </summary>
    [TableMetadata("PUB.munppt", "inc", Description = "Prepaid Tarif")]
    internal class Munppt
    {
        public int tarif { get; set; }

        public string group_sales { get; set; } = string.Empty;

        public int tarif_index { get; set; }

        /// <summary>
        /// algorithm is a plain int, and this class enforces no range or set of allowed values.
        /// </summary>
        public int algorithm { get; set; }

        public int cons_cat { get; set; }

        internal static class Columns
        {
            public const string tarif = "\"tarif\"";
            public const string group_sales = "\"group-sales\"";
            public const string tarif_index = "\"tarif-index\"";
            public const string algorithm = "\"algorithm\"";
            public const string cons_cat = "\"cons-cat\"";
        }
    }
}
