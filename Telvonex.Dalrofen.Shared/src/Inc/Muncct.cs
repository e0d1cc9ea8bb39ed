/*
 * Maps the table named PUB.muncct in its TableMetadata attribute to typed properties. Most columns
 * are single values with 0, false or empty defaults; only charge holds a ';'-separated list, which
 * chargeValues parses into decimals on each read. The nested Columns class gives the quoted SQL
 * name for each property.
 */
using System.Globalization;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// Contract Charges
    /// </summary>
    [TableMetadata("PUB.muncct", "inc", Description = "Contract Charges")]
    internal class Muncct
    {
        public string st_code { get; set; } = string.Empty;
        public string inc_code { get; set; } = string.Empty;
        public string descrip { get; set; } = string.Empty;
        /// <summary>
        /// type is text here, not an int as in Munbtmf.
        /// </summary>
        public string type { get; set; } = string.Empty;
        public decimal amt { get; set; } = 0;
        public int ind { get; set; } = 0;
        public decimal min { get; set; } = 0;
        public decimal max { get; set; } = 0;
        /// <summary>
        /// The linked and spawn flags are bools that default to false, so an unassigned flag reads
        /// the same as a stored false.
        /// </summary>
        public bool area_linked { get; set; } = false;
        public bool amp_linked { get; set; } = false;
        public bool water_linked { get; set; } = false;
        public bool spawn_water_job { get; set; } = false;
        public bool spawn_sewerage_job { get; set; } = false;
        public string spawn_code { get; set; } = string.Empty;
        public string linked_job_type { get; set; } = string.Empty;
        public bool spawn_elec_job { get; set; } = false;
        public string note_code { get; set; } = string.Empty;
        public string charge { get; set; } = string.Empty;


        /// <summary>
        /// Empty entries are removed. Blank, "?" or unreadable charge entries become 0 instead of
        /// failing, and parsing follows the invariant culture's decimal separator.
        /// </summary>
        public List<decimal> chargeValues
        {
            get
            {
                if (!string.IsNullOrEmpty(this.charge))
                {
                    // Worked example: "10;;?;x;2.5" gives [10, 0, 0, 2.5]; the empty slot is
                    // dropped, and the "?" and the unreadable "x" become 0.
                    return this.charge.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => 
                        string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : 
                        decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal result) ? result : 0
                    ).ToList();
                }
                // A null or empty charge gives an empty list, never null.
                return new List<decimal>();
            }
        }
        /// <summary>
        /// Quoted column names. The hyphenated ones only work with their quotes kept.
        /// </summary>
        internal static class Columns
        {
            /// <summary>
            /// These constants are listed in a different order from the properties; only the names
            /// tie each one to its property, for example spawn_sewerage_job to
            /// "spawn-sewerage-job".
            /// </summary>
            public const string st_code = "\"st-code\"";
            public const string amt = "\"amt\"";
            public const string ind = "\"ind\"";
            public const string inc_code = "\"inc-code\"";
            public const string min = "\"min\"";
            public const string max = "\"max\"";
            public const string area_linked = "\"area-linked\"";
            public const string amp_linked = "\"amp-linked\"";
            public const string water_linked = "\"water-linked\"";
            public const string descrip = "\"descrip\"";
            public const string type = "\"type\"";
            public const string spawn_water_job = "\"spawn-water-job\"";
            public const string spawn_sewerage_job = "\"spawn-sewerage-job\"";
            public const string spawn_code = "\"spawn-code\"";
            public const string linked_job_type = "\"linked-job-type\"";
            public const string spawn_elec_job = "\"spawn-elec-job\"";
            public const string note_code = "\"note-code\"";
            public const string charge = "\"charge\"";
        }
    }
}
