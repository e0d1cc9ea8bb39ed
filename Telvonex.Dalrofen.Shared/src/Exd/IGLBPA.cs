/*
 * Maps one row of table PUB.iglbpa: a vote_no, a bpa_code, a description and two integer priority
 * bounds, with Columns holding the quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglbpa", "exd", Description = "Business Plan Activity")]
    internal class Iglbpa
    {
        #region Properties
        public int vote_no { get; set; }
        public string bpa_code { get; set; } = string.Empty;
        /// <summary>
        /// Capitalised to match its column, which Columns writes as "Description" in the same case
        /// inside the quotes.
        /// </summary>
        public string Description { get; set; } = string.Empty;
        public int min_priority { get; set; }
        public int max_priority { get; set; }
        #endregion

        #region Column Name Constants
        internal static class Columns
        {
            public const string bpa_code = "\"bpa-code\"";
            public const string Description = "\"Description\"";
            public const string vote_no = "\"vote-no\"";
            public const string min_priority = "\"min-priority\"";
            public const string max_priority = "\"max-priority\"";
        }
        #endregion
    }
}
