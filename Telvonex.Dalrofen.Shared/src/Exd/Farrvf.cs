/*
 * Holds one row of PUB.farrvf: company and code with an amended residual, date and reason
 * alongside old_residual.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.farrvf", "exd", Description = "Current Residual Adjustment")]
internal class Farrvf
{
    public int company { get; set; }
    public decimal code { get; set; }
    /// <summary>
    /// amended_residual and old_residual are decimals, so an unset value reads as 0 rather than
    /// missing.
    /// </summary>
    public decimal amended_residual { get; set; }
    public DateTime amended_date { get; set; }
    public string amended_reason { get; set; } = string.Empty;
    public decimal old_residual { get; set; }

    /// <summary>
    /// Constants are ordered differently from the properties; pairing is by name.
    /// </summary>
    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string code = "\"code\"";
        public const string amended_date = "\"amended-date\"";
        public const string amended_reason = "\"amended-reason\"";
        public const string amended_residual = "\"amended-residual\"";
        public const string old_residual = "\"old-residual\"";
    }
}
