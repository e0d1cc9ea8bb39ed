/*
 * Holds one row of PUB.payhol in the hrs group: a holiday date and its description, plus a change
 * date and a change id. Each of these is mirrored by a quoted identifier in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.payhol", "hrs", Description = "Public Holiday File")]
internal class Payhol
{
    public DateTime holiday { get; set; }
    public string ho_descr { get; set; } = string.Empty;
    public DateTime ho_dat_chg { get; set; }
    public string ho_id_chg { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string holiday = "\"holiday\"";
        public const string ho_descr = "\"ho-descr\"";
        public const string ho_dat_chg = "\"ho-dat-chg\"";
        public const string ho_id_chg = "\"ho-id-chg\"";
    }

}
