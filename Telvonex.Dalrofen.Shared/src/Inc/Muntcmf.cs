/*
 * Holds one PUB.muntcmf row pairing an int category with its description text, plus Columns
 * constants for the quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
///     Tariff Category Masterfile — internal reference table.
/// </summary>
[TableMetadata("PUB.muntcmf", "inc", Description = "Tariff Category Masterfile. (Tariff Category Description File)")]
internal class Muntcmf
{
    /// <summary>
    /// Here category is an int, unlike the string category in Muntdesc.
    /// </summary>
    public int     category     { get; set; }
    public string  description  { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string category      = "\"category\"";
        public const string description   = "\"description\"";
    }
}
