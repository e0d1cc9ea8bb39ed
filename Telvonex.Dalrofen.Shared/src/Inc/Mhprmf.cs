/*
 * Maps a PUB.mhprmf row holding a prime_rate with its effective and update dates and a scheme
 * number. The Columns constants give the quoted database names.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// Prime Rate Master File. (Stores prime rate changes) [Shared.Entities.Inc]
    /// </summary>
    [TableMetadata("PUB.mhprmf", "inc", Description = "Prime Rate Master File. (Stores prime rate changes)")]
    internal class Mhprmf
    {
        internal static class Columns
        {
            public const string eff_date = "\"eff-date\"";
            public const string upd_date = "\"upd-date\"";
            public const string prime_rate = "\"prime-rate\"";
            public const string scheme = "\"scheme\"";
        }
        /// <summary>
        /// Unset dates read as DateTime.MinValue, the earliest value DateTime can hold, never null.
        /// </summary>
        public DateTime eff_date { get; set; } = DateTime.MinValue;
        public DateTime upd_date { get; set; } = DateTime.MinValue;
        public decimal prime_rate { get; set; }
        public int    scheme { get; set; }
    }
}
