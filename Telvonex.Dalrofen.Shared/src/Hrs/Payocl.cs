/*
 * Holds one row of PUB.payocl, an integer occup_level and its description, with the quoted column
 * names "occup-level" and "description" in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.payocl", "hrs", Description = "payocl")]
    internal class Payocl
    {
        public int occup_level { get; set; }
        public string description { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string occup_level = "\"occup-level\"";
            public const string description = "\"description\"";
        }
    }
}
