/*
 * Maps the PUB.payirf table to four properties and a Columns class holding each column name
 * already wrapped in double quotes.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Collections.Immutable;
using System.Runtime;
using System.Text.Json.Serialization;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// IRP 5 Parameter File
/// </summary>
[TableMetadata("PUB.payirf", "hrs", Description = "IRP 5 Parameter File")]
internal class Payirf
{
    public int item_code { get; set; }

    public string descrip { get; set; } = string.Empty;

    public int type { get; set; }

    public int cat { get; set; }

    /// <summary>
    /// Only item_code changes form, becoming "item-code"; the other constants match their property
    /// names.
    /// </summary>
    internal static class Columns
    {
        public const string item_code = "\"item-code\"";

        public const string descrip = "\"descrip\"";

        public const string type = "\"type\"";

        public const string cat = "\"cat\"";
    }
}
