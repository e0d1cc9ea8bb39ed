/*
 * Maps the PUB.paymedia table to an int me_code and a me_desc string, with a Columns class whose
 * constants give the column names in double quotes and with hyphens.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Collections.Immutable;
using System.Runtime;
using System.Text.Json.Serialization;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Media Description File
/// </summary>
[TableMetadata("PUB.paymedia", "hrs", Description = "Media Description File")]
internal class Paymedia
{
    public int me_code { get; set; }

    public string me_desc { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string me_code = "\"me-code\"";

        public const string me_desc = "\"me-desc\"";
    }
}
