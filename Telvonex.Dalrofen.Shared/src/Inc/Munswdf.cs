/*
 * Holds one PUB.munswdf row, a sub_ward code with two description texts, descr and desc_afr, plus
 * Columns constants for their quoted, hyphenated database names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
///     Debtors Sub Ward Masterfile — internal reference data.
/// </summary>
[TableMetadata("PUB.munswdf", "inc", Description = "Debtors Sub Ward Masterfile")]
internal class Munswdf
{
    public string sub_ward { get; set; } = string.Empty;
    public string descr    { get; set; } = string.Empty;
    public string desc_afr { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string sub_ward = "\"sub-ward\"";
        public const string descr    = "\"descr\"";
        public const string desc_afr = "\"desc-afr\"";
    }
}
