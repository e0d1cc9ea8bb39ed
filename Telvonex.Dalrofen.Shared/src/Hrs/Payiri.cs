/*
 * Maps the PUB.payiri table and adds accum_codeValues, a list of integers read from the
 * semicolon-separated accum_code text. The list has no column of its own.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime;
using System.Text.Json.Serialization;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// IRP Item Code
/// </summary>
[TableMetadata("PUB.payiri", "hrs", Description = "IRP Item Code")]
internal class Payiri
{
    public int irp_year { get; set; }

    public int item_code { get; set; }

    public string descrip { get; set; } = string.Empty;

    public string accum_code { get; set; } = string.Empty;

    /// <summary>
    /// Built anew on every read, so changing the returned list leaves accum_code untouched.
    /// </summary>
    public List<int> accum_codeValues
    {
        get {
            if (!string.IsNullOrEmpty(accum_code))
            {
                // Blank, "?" and unparsable segments become 0 but keep their place, so "3;?;7"
                // gives [3, 0, 7], and a number too large for int also gives 0.
                return (from s in accum_code.Split(';', System.StringSplitOptions.RemoveEmptyEntries)
                select string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : (int.TryParse(s, out var n) ? n : 0)).ToList();
            }
            // Null or empty accum_code gives an empty list, never null.
            return new List<int>();
        }
    }

    internal static class Columns
    {
        public const string irp_year = "\"irp-year\"";

        public const string item_code = "\"item-code\"";

        public const string descrip = "\"descrip\"";

        public const string accum_code = "\"accum-code\"";
    }
}
