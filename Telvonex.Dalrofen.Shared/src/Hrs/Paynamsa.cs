/*
 * Holds one row of PUB.paynamsa: two decimal bounds, nam_sal_from and nam_sal_to, and a decimal
 * nam_tariff, each mapped to its quoted column name in Columns.
 */
using System.Linq;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.paynamsa", "hrs", Description = "NAMSA Tariffs")]
    internal class Paynamsa
    {
        public decimal nam_sal_from { get; set; }
        public decimal nam_sal_to { get; set; }
        public decimal nam_tariff { get; set; }

        internal static class Columns
        {
            public const string nam_sal_from = "\"nam-sal-from\"";
            public const string nam_sal_to = "\"nam-sal-to\"";
            public const string nam_tariff = "\"nam-tariff\"";
        }
    }
}
