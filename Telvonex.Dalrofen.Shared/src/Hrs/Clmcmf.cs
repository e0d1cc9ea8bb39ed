/*
 * Holds one committee row of PUB.clmcmf, a code and a descrip text, with matching quoted column
 * names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.clmcmf", "hrs", Description = "Committee Masterfile")]
internal class Clmcmf
{
    public string code { get; set; } = string.Empty;
    public string descrip { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string code = "\"code\"";
        public const string descrip = "\"descrip\"";
    }
}
