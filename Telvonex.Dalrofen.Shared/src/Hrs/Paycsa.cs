using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// paycsa. (Used for calculation of standard amounts as an addition to the pecof table item codes)
/// </summary>
[TableMetadata("PUB.paycsa", "hrs", Description = "paycsa. (Used for calculation of standard amounts as an addition to the pecof table item codes)")]
internal class Paycsa
{
    public int item_code { get; set; }
    public string pay_freq { get; set; } = string.Empty;
    public string pay_type { get; set; } = string.Empty;
    /// <summary>
    /// Rate is a decimal used for the standard amount calculation of an item code.
    /// </summary>
    public decimal rate { get; set; }
    public string description { get; set; } = string.Empty;

    /// <summary>
    /// Quoted column names for query text.
    /// </summary>
    internal static class Columns
    {
        public const string item_code = "\"item-code\"";
        public const string pay_freq = "\"pay-freq\"";
        public const string pay_type = "\"pay-type\"";
        public const string rate = "\"rate\"";
        public const string description = "\"description\"";
    }
}
