/*
 * Maps the PUB.paymaj table, pairing a major string with its descr text. Both default to empty
 * strings, and the Columns constants hold the quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Collections.Immutable;
using System.Runtime;
using System.Text.Json.Serialization;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Major Vote Codes
/// </summary>
[TableMetadata("PUB.paymaj", "hrs", Description = "Major Vote Codes")]
internal class Paymaj
{
    public string major { get; set; } = string.Empty;

    public string descr { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string major = "\"major\"";

        public const string descr = "\"descr\"";
    }
}
