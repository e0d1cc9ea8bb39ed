/*
 * Maps PUB.payucf rows as the ints co_uif_code and emp_uif_code plus a string state, each
 * defaulting to 0 or empty, with Columns quoting the hyphenated names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// UIF code file
/// </summary>
[TableMetadata("PUB.payucf", schema: "hrs", Description = "UIF code file")]
internal class Payucf
{
    public int co_uif_code { get; set; } = 0;

    public int emp_uif_code { get; set; } = 0;

    public string state { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string co_uif_code = "\"co-uif-code\"";
        public const string emp_uif_code = "\"emp-uif-code\"";
        public const string state = "\"state\"";
    }
}
