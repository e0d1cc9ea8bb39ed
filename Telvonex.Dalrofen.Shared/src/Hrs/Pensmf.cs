/*
 * Pairs a text status code with its description for PUB.pensmf; the same status_code column name
 * appears in Penamf and Pentrail.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.pensmf", "hrs", Description = "Pension Status File")]
internal class Pensmf
{
    public string status_code { get; set; } = string.Empty;

    public string stat_descr { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string status_code = "\"status-code\"";
        public const string stat_descr = "\"stat-descr\"";
    }
}
