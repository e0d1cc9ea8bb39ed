/*
 * Maps the PUB.payirs table, which pairs an item_code with a code and code_desc alongside descrip,
 * type, cat, indic, clear_no and inc_ind. The shape matches Payisi except that this table has no
 * irp_year.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Collections.Immutable;
using System.Runtime;
using System.Text.Json.Serialization;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Item Codes linked to SARS code
/// </summary>
[TableMetadata("PUB.payirs", "hrs", Description = "Item Codes linked to SARS code")]
internal class Payirs
{
    public int item_code { get; set; }

    public string descrip { get; set; } = string.Empty;

    public int type { get; set; }

    public int cat { get; set; }

    public int code { get; set; }

    public string code_desc { get; set; } = string.Empty;

    public bool indic { get; set; }

    /// <summary>
    /// Held as decimal, not int, so it can carry a fractional value.
    /// </summary>
    public decimal clear_no { get; set; }

    public string inc_ind { get; set; } = string.Empty;

    /// <summary>
    /// The constants follow the property order.
    /// </summary>
    internal static class Columns
    {
        public const string item_code = "\"item-code\"";

        public const string descrip = "\"descrip\"";

        public const string type = "\"type\"";

        public const string cat = "\"cat\"";

        public const string code = "\"code\"";

        public const string code_desc = "\"code-desc\"";

        public const string indic = "\"indic\"";

        public const string clear_no = "\"clear-no\"";

        public const string inc_ind = "\"inc-ind\"";
    }
}
