/*
 * Maps the PUB.payirp table, with emp_code, irp_no, pay_freq and po_sys as the row and a Columns
 * class of quoted, hyphenated column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Collections.Immutable;
using System.Runtime;
using System.Text.Json.Serialization;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// file of irp nos
/// </summary>
[TableMetadata("PUB.payirp", "hrs", Description = "file of irp nos")]
internal class Payirp
{
    public int emp_code { get; set; }

    public int irp_no { get; set; }

    public string pay_freq { get; set; } = string.Empty;

    public string po_sys { get; set; } = string.Empty;

    /// <summary>
    /// Constant names match property names, while the values use hyphens, so irp_no maps to
    /// "irp-no".
    /// </summary>
    internal static class Columns
    {
        public const string emp_code = "\"emp-code\"";

        public const string irp_no = "\"irp-no\"";

        public const string pay_freq = "\"pay-freq\"";

        public const string po_sys = "\"po-sys\"";
    }
}
