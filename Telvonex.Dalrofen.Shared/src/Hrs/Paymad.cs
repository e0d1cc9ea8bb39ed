/*
 * Maps the PUB.paymad table to an int Code and a Description. Its property and column names are
 * capitalised, and the quoted constants keep that case.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Collections.Immutable;
using System.Runtime;
using System.Text.Json.Serialization;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Medical Aid
/// </summary>
[TableMetadata("PUB.paymad", "hrs", Description = "Medical Aid")]
internal class Paymad
{
    public int Code { get; set; }

    public string Description { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string Code = "\"Code\"";

        public const string Description = "\"Description\"";
    }
}
