using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Holds one claim rate row of PUB.clmrmf: a rate code with a description, effective date, decimal
/// rate and unit string, with quoted column names in Columns.
/// </summary>
[TableMetadata("PUB.clmrmf", "hrs", Description = "Claim Rates Masterfile")]
internal class Clmrmf
{
    public int rate_code { get; set; }
    public string descrip { get; set; } = string.Empty;
    /// <summary>
    /// This property is non-nullable, so an effective_date left unset reads as DateTime.MinValue,
    /// earlier than any date that is set.
    /// </summary>
    public DateTime effective_date { get; set; } = DateTime.MinValue;
    public decimal rate { get; set; }
    public string unit { get; set; } = string.Empty;


    internal static class Columns
    {
        public const string rate_code = "\"rate-code\"";
        public const string descrip = "\"descrip\"";
        public const string effective_date = "\"effective-date\"";
        public const string rate = "\"rate\"";
        public const string unit = "\"unit\"";
    }
}
