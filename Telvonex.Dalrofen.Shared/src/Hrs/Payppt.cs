/*
 * Holds one row of PUB.payppt: an int code defaulting to 0 and a text descrip, with Columns giving
 * their quoted names. Unlike Payppi, code here is an int.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.payppt", "hrs", Description = "Pay Point File")]
    internal class Payppt
    {
        public int @code { get; set; } = 0;
        public string descrip { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string code = "\"code\"";
            public const string descrip = "\"descrip\"";
        }
    }
}
