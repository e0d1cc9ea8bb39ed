/*
 * Maps one PUB.mhspf row: a salary band given by sal_start and sal_end, a median_sal and two
 * percentages, gperc and lperc, all decimal. Nothing here orders or checks the band bounds; that
 * is left to the code that reads them.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// Subsidy Percentage File. [Shared.Entities.Inc]
    /// </summary>
    [TableMetadata("PUB.mhspf", "inc", Description = "Subsidy Percentage File")]
    internal class Mhspf
    {
        internal static class Columns
        {
            public const string sal_start = "\"sal-start\"";
            public const string sal_end = "\"sal-end\"";
            public const string median_sal = "\"median-sal\"";
            public const string gperc = "\"gperc\"";
            public const string lperc = "\"lperc\"";
        }
        /// <summary>
        /// All five values default to zero on a new instance.
        /// </summary>
        public decimal sal_start { get; set; }
        public decimal sal_end { get; set; }
        public decimal median_sal { get; set; }
        public decimal gperc { get; set; }
        public decimal lperc { get; set; }
    }
}
