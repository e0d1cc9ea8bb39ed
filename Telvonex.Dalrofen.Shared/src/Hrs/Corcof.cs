/*
 * Holds a correspondence control row of PUB.corcof: four section label strings, an imageviewer
 * string and a company number, with quoted column names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.corcof", "hrs", Description = "Correspondence Conrol File. (Correspondence Control File)")]
internal class Corcof
{
    /// <summary>
    /// sec1_label to sec4_label are four separate properties rather than an array, so each maps to
    /// its own column, sec1-label to sec4-label.
    /// </summary>
    public string sec1_label { get; set; } = string.Empty;
    public string sec2_label { get; set; } = string.Empty;
    public string sec3_label { get; set; } = string.Empty;
    public string sec4_label { get; set; } = string.Empty;
    public string imageviewer { get; set; } = string.Empty;
    public int company { get; set; }

    internal static class Columns
    {
        public const string sec1_label = "\"sec1-label\"";
        public const string sec2_label = "\"sec2-label\"";
        public const string sec3_label = "\"sec3-label\"";
        public const string sec4_label = "\"sec4-label\"";
        public const string imageviewer = "\"imageviewer\"";
        public const string company = "\"company\"";
    }
}
