/*
 * Maps one PUB.munbkdf row: an integer Block number and its descr text, with quoted column names
 * in Columns.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// Block Description File. [Shared.Entities.Inc]
    /// </summary>
    [TableMetadata("PUB.munbkdf", "inc", Description = "Block Description File")]
    internal class Munbkdf
    {
        internal static class Columns
        {
            /// <summary>
            /// Block keeps its capital letter in both the quoted name and the property.
            /// </summary>
            public const string Block = "\"Block\"";
            public const string descr = "\"descr\"";
        }
        public int    Block { get; set; }
        public string descr { get; set; } = String.Empty;
    }
}
