/*
 * Maps the PUB.paylaf table to a flat object: emp_code and item_code, ln_type and descrip, the
 * amounts amt, int_rate and instal, ln_period, and the text fields rej_acc, l_comm and @ref.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Collections.Immutable;
using System.Runtime;
using System.Text.Json.Serialization;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Loan Application File
/// </summary>
[TableMetadata("PUB.paylaf", "hrs", Description = "Loan Application File")]
internal class Paylaf
{
    public int emp_code { get; set; }

    public string ln_type { get; set; } = string.Empty;

    public string descrip { get; set; } = string.Empty;

    public int item_code { get; set; }

    public decimal amt { get; set; }

    public decimal int_rate { get; set; }

    public int ln_period { get; set; }

    /// <summary>
    /// instal is stored, not derived from amt, int_rate and ln_period, so nothing here keeps the
    /// three in step.
    /// </summary>
    public decimal instal { get; set; }

    public string rej_acc { get; set; } = string.Empty;

    public string l_comm { get; set; } = string.Empty;

    /// <summary>
    /// The @ prefix lets the C# keyword ref serve as a property name, while the column itself is
    /// "ref".
    /// </summary>
    public string @ref { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string emp_code = "\"emp-code\"";

        public const string ln_type = "\"ln-type\"";

        public const string descrip = "\"descrip\"";

        public const string item_code = "\"item-code\"";

        public const string amt = "\"amt\"";

        public const string int_rate = "\"int-rate\"";

        public const string ln_period = "\"ln-period\"";

        public const string instal = "\"instal\"";

        public const string rej_acc = "\"rej-acc\"";

        public const string l_comm = "\"l-comm\"";

        public const string @ref = "\"ref\"";
    }
}
