/*
 * Holds one row of PUB.payparm: a paylabel with its payvalue kept as text, a payown flag and a
 * descrip string, each mapped to a quoted column name in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.payparm", "hrs", Description = "Human Resource Paramater File")]
    internal class Payparm
    {
        public string paylabel { get; set; } = string.Empty;
        /// <summary>
        /// payvalue is a string whatever it holds, so a reader must parse any number or date out of
        /// it.
        /// </summary>
        public string payvalue { get; set; } = string.Empty;
        public bool payown { get; set; }
        public string descrip { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string paylabel = "\"paylabel\"";
            public const string payvalue = "\"payvalue\"";
            public const string payown = "\"payown\"";
            public const string descrip = "\"descrip\"";
        }
    }
}
