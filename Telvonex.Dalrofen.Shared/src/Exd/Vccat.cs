/*
 * Holds one row of the PUB.vccat table as a company number and two text fields, with the quoted
 * names of its three columns beside them.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.vccat", "exd", Description = "Budget Type Master File")]
    internal class Vccat
    {
        public int company { get; set; }
        public string descr { get; set; } = string.Empty;
        public string cat { get; set; } = string.Empty;
        
        /// <summary>
        /// Each constant is the property name wrapped in double quotes.
        /// </summary>
        internal static class Columns
        {
            public const string company = "\"company\"";
            public const string descr = "\"descr\"";
            public const string cat = "\"cat\"";
        }
    }
}
