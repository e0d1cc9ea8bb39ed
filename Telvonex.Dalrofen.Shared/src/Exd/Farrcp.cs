/*
 * Maps one row of PUB.farrcp: a src string, an int class escaped as @class because class is a C#
 * keyword, and a decimal perc.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.farrcp", "exd", Description = "File Containing Replacement Cost Percentages By Ty")]
internal class Farrcp
{
    public string src { get; set; } = string.Empty;
    public int @class { get; set; }
    public decimal perc { get; set; }

    internal static class Columns
    {
        public const string src = "\"src\"";
        public const string @class = "\"class\"";
        public const string perc = "\"perc\"";
    }
}
