/*
 * Maps one PUB.munamp row: an integer amps value with its description and two deposit amounts,
 * bus_deposit and res_deposit. Columns gives the quoted names.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// Electricity Amps. [Entities.Inc]
    /// </summary>
    [TableMetadata("PUB.munamp", "inc", Description = "Electricity Amps")]
    internal class Munamp
    {
        internal static class Columns
        {
            public const string amps = "\"amps\"";
            public const string descr = "\"descr\"";
            public const string bus_deposit = "\"bus-deposit\"";
            public const string res_deposit = "\"res-deposit\"";
        }
        public int    amps { get; set; }
        public string descr { get; set; } = String.Empty;
        /// <summary>
        /// Both deposits are decimal and start at zero.
        /// </summary>
        public decimal bus_deposit { get; set; }
        public decimal res_deposit { get; set; }
    }
}
