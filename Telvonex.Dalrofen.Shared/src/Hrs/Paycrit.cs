using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Performance Criteria File
/// </summary>
[TableMetadata("PUB.paycrit", "hrs", Description = "Performance Criteria File")]
internal class Paycrit
{
    /// <summary>INIT crit-code var 999.</summary>
    public int crit_code { get; set; }

    /// <summary>INIT crit-descr var x(50)</summary>
    public string crit_descr { get; set; } = string.Empty;

    /// <summary>
    /// Quoted column names for query text.
    /// </summary>
    internal static class Columns
    {
        public const string crit_code = "\"crit-code\"";
        public const string crit_descr = "\"crit-descr\"";
    }
}
