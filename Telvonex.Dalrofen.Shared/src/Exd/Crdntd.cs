/*
 * Holds one row of the PUB.crdntd table as four string properties, each starting as an empty
 * string rather than null, with their double-quoted column names kept in Columns.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    using Telvonex.Dalrofen.Shared.Metadata;

    [TableMetadata("PUB.crdntd", "exd", Description = "Creditors Notes . (Creditors Notes Description File)")]
    internal class Crdntd
    {
        public string code { get; set; } = string.Empty;
        public string descr { get; set; } = string.Empty;
        public string type { get; set; } = string.Empty;
        public string parameters { get; set; } = string.Empty;

        /// <summary>
        /// Here every column name matches its property name exactly.
        /// </summary>
        internal static class Columns
        {
            public const string code = "\"code\"";
            public const string descr = "\"descr\"";
            public const string type = "\"type\"";
            public const string parameters = "\"parameters\"";
        }
    }
}
