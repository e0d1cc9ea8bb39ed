/*
 * Maps a PUB.chepar row with ident, module and remark text, plus an integer crit_num that has the
 * same name and type as Checof.crit_num.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
/// Process Parameter File. (Checklist Process Parameter File)
/// </summary>
[TableMetadata("PUB.chepar", "inc", Description = "Process Parameter File. (Checklist Process Parameter File)")]
internal class Chepar
{
    public int crit_num { get; set; }

    public string ident { get; set; } = string.Empty;

    public string module { get; set; } = string.Empty;

    public string remark { get; set; } = string.Empty;

    internal static class Columns
    {
        /// <summary>
        /// Columns puts ident first while the properties start with crit_num, so the order carries
        /// no meaning.
        /// </summary>
        public const string ident = """ident""";
        public const string module = """module""";
        public const string crit_num = """crit-num""";
        public const string remark = """remark""";
    }
}
