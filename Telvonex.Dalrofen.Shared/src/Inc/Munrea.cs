/*
 * Maps a PUB.munrea row of an integer code and a reason text, with the quoted column names "code"
 * and "reason" in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// munrea. Customers Availablity And Area Description Fie
    /// </summary>
    [TableMetadata("PUB.munrea", "inc", Description = "Debtors Meter Message Masterfile. (Customers Availablity And Area Description Fie)")]
    internal class Munrea
    {
        public int code { get; set; }

        /// <summary>
        /// reason starts as an empty string, so it is never null on a new object.
        /// </summary>
        public string reason { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string code = "\"code\"";
            public const string reason = "\"reason\"";
        }
    }
}
