/*
 * Maps one row of the PUB.prorates table as a code, a date and a decimal rate, and Columns gives
 * their quoted SQL names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

[TableMetadata("PUB.prorates", "promun", Description = "Dec 4")]
internal class Prorates
{
    public string code { get; set; } = string.Empty;

    /*  Dec 4  */
    public DateTime date { get; set; } = DateTime.MinValue;

    /*  Dec 4  */
    public decimal rate { get; set; }

    /*  Dec 4  */


    internal static class Columns
    {
        public const string code = "\"code\"";
        public const string rate = "\"rate\"";
        public const string date = "\"date\"";
    }
}
