/*
 * Carries one transaction detail line: a batch number and sequence, employee and item codes, a
 * reference, an amount, allocation and pay frequency text, a po_sys value, remarks, and project,
 * region and costing codes.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Transaction Detail File
/// </summary>
[TableMetadata("PUB.paydcf", "hrs", Description = "Transaction Detail File")]
internal class Paydcf
{
    public int batch_no { get; set; }

    public int seq_no { get; set; }

    public int emp_code { get; set; }

    public int item_code { get; set; }

    public string @ref { get; set; } = string.Empty;

    public decimal amt { get; set; }

    public string alloc { get; set; } = string.Empty;

    public string pay_freq { get; set; } = string.Empty;

    public string po_sys { get; set; } = string.Empty;

    public string remarks { get; set; } = string.Empty;

    public string nproject { get; set; } = string.Empty;

    public string region { get; set; } = string.Empty;

    public string ncosting { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string batch_no = "\"batch-no\"";
        public const string seq_no = "\"seq-no\"";
        public const string emp_code = "\"emp-code\"";
        public const string item_code = "\"item-code\"";
        public const string @ref = "\"ref\"";
        public const string amt = "\"amt\"";
        public const string alloc = "\"alloc\"";
        public const string pay_freq = "\"pay-freq\"";
        public const string po_sys = "\"po-sys\"";
        public const string remarks = "\"remarks\"";
        public const string nproject = "\"nproject\"";
        public const string region = "\"region\"";
        public const string ncosting = "\"ncosting\"";
    }
}
