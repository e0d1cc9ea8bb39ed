/*
 * Maps the PUB.payisi table, which links an item_code to a code and code_desc. It carries the same
 * fields as Payirs, plus irp_year, the only field Payirs lacks.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Collections.Immutable;
using System.Runtime;
using System.Text.Json.Serialization;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// payisi. (Links SARS codes with Item codes)
/// </summary>
[TableMetadata("PUB.payisi", "hrs", Description = "payisi. (Links SARS codes with Item codes)")]
internal class Payisi
{
    public int item_code { get; set; }

    public string descrip { get; set; } = string.Empty;

    public int type { get; set; }

    public int cat { get; set; }

    public int code { get; set; }

    public string code_desc { get; set; } = string.Empty;

    public bool indic { get; set; }

    public decimal clear_no { get; set; }

    public string inc_ind { get; set; } = string.Empty;

    /// <summary>
    /// Defaults to 0 when not set, and nothing here treats 0 as missing.
    /// </summary>
    public int irp_year { get; set; }

    /// <summary>
    /// These are the same constants as Payirs.Columns, with irp_year added at the end.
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

        public const string irp_year = "\"irp-year\"";
    }
}
