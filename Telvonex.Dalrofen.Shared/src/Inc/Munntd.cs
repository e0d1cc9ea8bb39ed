/*
 * Maps a PUB.munntd loan type description row: a code, description and type, plus three booleans
 * named stat_print, rec_popup and enq_popup.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// munntd. (Types of Loans Description File)
    /// </summary>
    [TableMetadata("PUB.munntd", "inc", Description = "Debtors Notes. (Types of Loans Description File)")]
    public class Munntd
    {
        public string code { get; set; } = string.Empty;

        public string descr { get; set; } = string.Empty;

        public string type { get; set; } = string.Empty;

        public bool stat_print { get; set; }

        public bool rec_popup { get; set; }

        public bool enq_popup { get; set; }

        /// <summary>
        /// This class is public, as is Munntd itself, unlike most entities in this namespace.
        /// Renaming a member can therefore affect callers outside this assembly.
        /// </summary>
        public static class Columns
        {
            public const string code = "\"code\"";
            public const string descr = "\"descr\"";
            public const string type = "\"type\"";
            public const string stat_print = "\"stat-print\"";
            public const string rec_popup = "\"rec-popup\"";
            public const string enq_popup = "\"enq-popup\"";
        }
    }
}
