using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Calculation parametes
/// </summary>
[TableMetadata("PUB.paycpt", "hrs", Description = "Calculation parametes")]
internal class Paycpt
{
    /// <summary>INIT description var x(25)</summary>
    public string description { get; set; } = string.Empty;

    /// <summary>INIT pay_type var ?</summary>
    public string pay_type { get; set; } = string.Empty;

    /// <summary>
    /// The constants are listed in a different order from the properties. Order does not matter
    /// because each name is looked up by member.
    /// </summary>
    internal static class Columns
    {
        public const string pay_type = "\"pay-type\"";
        public const string description = "\"description\"";
    }
}
