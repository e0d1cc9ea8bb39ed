/*
 * Maps PUB.payreloc rows: an int employee code, an int reloc_cheque and a decimal reloc_amount,
 * each defaulting to zero, with Columns giving their quoted hyphenated SQL names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Employee Relocation Expenses File
/// </summary>
[TableMetadata("PUB.payreloc", schema: "hrs", Description = "Employee Relocation Expenses File")]
internal class Payreloc
{
    public int emp_code { get; set; } = 0;

    public int reloc_cheque { get; set; } = 0;

    public decimal reloc_amount { get; set; } = 0;

    internal static class Columns
    {
        public const string emp_code = "\"emp-code\"";
        public const string reloc_cheque = "\"reloc-cheque\"";
        public const string reloc_amount = "\"reloc-amount\"";
    }
}
