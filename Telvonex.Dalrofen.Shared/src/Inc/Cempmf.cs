/*
 * Maps a PUB.cempmf row. cem_code, grave_id, numb and max_burials are integers, and block, row and
 * comments are text. cem_code and grave_id match fields of the same name and type in Cemmst.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
/// Cemetry Plot
/// </summary>
[TableMetadata("PUB.cempmf", "inc", Description = "Cemetry Plot")]
internal class Cempmf
{
    public int max_burials { get; set; }

    public string block { get; set; } = string.Empty;

    public string row { get; set; } = string.Empty;

    public int cem_code { get; set; }

    public int grave_id { get; set; }

    public int numb { get; set; }

    public string comments { get; set; } = string.Empty;

    internal static class Columns
    {
        /// <summary>
        /// Columns lists block first while the properties start with max_burials, so match columns
        /// by name, not by position.
        /// </summary>
        public const string block = """block""";
        public const string row = """row""";
        public const string max_burials = """max-burials""";
        public const string comments = """comments""";
        public const string cem_code = """cem-code""";
        public const string grave_id = """grave-id""";
        public const string numb = """numb""";
    }
}
