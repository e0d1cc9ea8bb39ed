/*
 * Maps one PUB.munacf row of name, three address lines, postal code and code. All are strings that
 * start empty, so none reads as null before loading. Columns gives the quoted column names.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// Address Masterfile. [Shared.Entities.Inc]
    /// </summary>
    [TableMetadata("PUB.munacf", "inc", Description = "Address Masterfile")]
    internal class Munacf
    {
        internal static class Columns
        {
            public const string name = "\"name\"";
            public const string addr1 = "\"addr1\"";
            public const string addr2 = "\"addr2\"";
            public const string addr3 = "\"addr3\"";
            public const string pcode = "\"pcode\"";
            /// <summary>
            /// code is text like the address fields, so case and padding are kept as written.
            /// </summary>
            public const string code = "\"code\"";
        }
        public string name { get; set; } = String.Empty;
        public string addr1 { get; set; } = String.Empty;
        public string addr2 { get; set; } = String.Empty;
        public string addr3 { get; set; } = String.Empty;
        public string pcode { get; set; } = String.Empty;
        public string code { get; set; } = String.Empty;
    }
}
