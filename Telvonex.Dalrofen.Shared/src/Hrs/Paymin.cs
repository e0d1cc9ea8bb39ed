/*
 * Maps the PUB.paymin table, pairing a minor string with its descr text, with both columns named
 * in quotes in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Collections.Immutable;
using System.Runtime;
using System.Text.Json.Serialization;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Minor Vote Codes
/// </summary>
[TableMetadata("PUB.paymin", "hrs", Description = "Minor Vote Codes")]
internal class Paymin
{
    public string minor { get; set; } = string.Empty;

    public string descr { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string minor = "\"minor\"";

        public const string descr = "\"descr\"";
    }
}
