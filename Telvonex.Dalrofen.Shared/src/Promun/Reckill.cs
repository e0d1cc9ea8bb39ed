/*
 * Maps the PUB.reckill table, whose only column is an integer user number.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

[TableMetadata("PUB.reckill", "promun", Description = "Receipting User Kill File")]
internal class Reckill
{
    public int usr { get; set; } /*  User  */


    internal static class Columns
    {
        public const string usr = "\"usr\"";
    }
}
