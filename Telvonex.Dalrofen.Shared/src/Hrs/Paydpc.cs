/*
 * Holds one departmental costing split for an employee: a GL account, a percentage as a decimal,
 * an item code, and project, region and costing codes.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Payroill costing - departmental percentage file
/// </summary>
[TableMetadata("PUB.paydpc", "hrs", Description = "Payroill costing - departmental percentage file")]
internal class Paydpc
{
    public int emp_code { get; set; }

    public string gl_acc { get; set; } = string.Empty;

    /// <summary>INIT pcent var ->>,>>9.99</summary>
    public decimal pcent { get; set; }

    /// <summary>INIT item-code var ?</summary>
    public int item_code { get; set; }

    public string nproject { get; set; } = string.Empty;

    public string region { get; set; } = string.Empty;

    public string ncosting { get; set; } = string.Empty;

    /// <summary>
    /// The constants list item_code second, ahead of gl_acc, which differs from the property order.
    /// Each is still a double-quoted column name.
    /// </summary>
    internal static class Columns
    {
        public const string emp_code = "\"emp-code\"";
        public const string item_code = "\"item-code\"";
        public const string gl_acc = "\"gl-acc\"";
        public const string pcent = "\"pcent\"";
        public const string nproject = "\"nproject\"";
        public const string region = "\"region\"";
        public const string ncosting = "\"ncosting\"";
    }
}
