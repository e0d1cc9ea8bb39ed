/*
 * Holds one PUB.farbdg row: an int code, a descrip and an int erf_no, the same type as
 * Faramf.erf_no. Columns gives their quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.farbdg", "exd", Description = "Building on farloc")]
    internal class Farbdg
    {
        public int code { get; set; } = 0;
        public string descrip { get; set; } = string.Empty;
        public int erf_no { get; set; } = 0;
        internal static class Columns
        {
            public const string code = "\"code\"";
            public const string descrip = "\"descrip\"";
            public const string erf_no = "\"erf-no\"";
        }
    }
}
