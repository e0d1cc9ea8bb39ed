/*
 * Maps one row of PUB.hldesc: a key code of up to six characters and a descr of up to 25, with
 * their quoted column names held in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Collections.Generic;
using Telvonex.Dalrofen.Shared.Entities.Inc;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

[TableMetadata("PUB.hldesc", "inc", Description = "Waiting List Schemes. (WaitWaiting List Schemes)")]
internal class Hldesc
{
    public string code { get; set; } = string.Empty; // varchar size: 6, primary key
    public string descr { get; set; } = string.Empty; // varchar size: 25

    public Hldesc()
    { }

    internal static class Columns
    {
        public const string code = "\"code\"";
        public const string descr = "\"descr\"";
    }
}
