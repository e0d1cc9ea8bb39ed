/*
 * Maps one PUB.munact row: an integer active code with a description and four bool switches,
 * capt_int, pen_int, instals and no_trans. The class holds values only. The Columns constants give
 * the quoted names.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// Debtors Active Flag. (Active Control File) [Shared.Entities.Inc]
    /// </summary>
    [TableMetadata("PUB.munact", "inc", Description = "Debtors Active Flag. (Active Control File)")]
    internal class Munact
    {
        internal static class Columns
        {
            public const string active = "\"active\"";
            public const string description = "\"description\"";
            public const string capt_int = "\"capt-int\"";
            public const string pen_int = "\"pen-int\"";
            public const string instals = "\"instals\"";
            public const string no_trans = "\"no-trans\"";
        }
        public int    active { get; set; }
        public string description { get; set; } = String.Empty;
        /// <summary>
        /// Each switch is a plain bool defaulting to false, so a new instance has all four off
        /// until set.
        /// </summary>
        public bool   capt_int { get; set; }
        public bool   pen_int { get; set; }
        public bool   instals { get; set; }
        public bool   no_trans { get; set; }
    }
}
