/*
 * Maps rows of the PUB.farilnk table in the exd group onto objects that each hold one decimal
 * asset_no and one integer Img_code.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.farilnk", "exd", Description = "farilnk. (Image codes per Asset number.)")]
internal class Farilnk
{
    public decimal asset_no { get; set; }
    public int Img_code { get; set; }

    internal static class Columns
    {
        public const string asset_no = "\"asset-no\"";
        public const string Img_code = "\"Img-code\"";
    }
}
