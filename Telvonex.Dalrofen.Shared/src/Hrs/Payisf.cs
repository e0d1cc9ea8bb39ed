/*
 * Maps the PUB.payisf table: an emp_code with surname and inits, an item_code, and the fields
 * p_type, p_no, prem_freq, prem_amt and gis. The Columns class gives each property's stored name,
 * quoted and with hyphens in place of underscores.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Collections.Immutable;
using System.Runtime;
using System.Text.Json.Serialization;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Insurance file
/// </summary>
[TableMetadata("PUB.payisf", "hrs", Description = "Insurance file")]
internal class Payisf
{
    public int emp_code { get; set; }

    public string surname { get; set; } = string.Empty;

    public string inits { get; set; } = string.Empty;

    public int item_code { get; set; }

    public string p_type { get; set; } = string.Empty;

    /// <summary>
    /// p_no is an int while p_type is text.
    /// </summary>
    public int p_no { get; set; }

    public string prem_freq { get; set; } = string.Empty;

    /// <summary>
    /// Decimal, so amounts keep exact cents without binary rounding.
    /// </summary>
    public decimal prem_amt { get; set; }

    public string gis { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string emp_code = "\"emp-code\"";

        public const string surname = "\"surname\"";

        public const string inits = "\"inits\"";

        public const string item_code = "\"item-code\"";

        public const string p_type = "\"p-type\"";

        public const string p_no = "\"p-no\"";

        public const string prem_freq = "\"prem-freq\"";

        public const string prem_amt = "\"prem-amt\"";

        public const string gis = "\"gis\"";
    }
}
