/*
 * Maps PUB.payunt rows: a string code, a description, an int item_code and a decimal amount. Here
 * code is a string, while Paysec and Payunit hold an int code. Columns quotes each column name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// payunt. (Union table)
/// </summary>
[TableMetadata("PUB.payunt", schema: "hrs", Description = "payunt. (Union table)")]
internal class Payunt
{
    public string code { get; set; } = string.Empty;

    public string description { get; set; } = string.Empty;

    public int item_code { get; set; } = 0;

    public decimal amount { get; set; } = 0;

    internal static class Columns
    {
        public const string code = "\"code\"";
        public const string description = "\"description\"";
        public const string item_code = "\"item-code\"";
        public const string amount = "\"amount\"";
    }
}
