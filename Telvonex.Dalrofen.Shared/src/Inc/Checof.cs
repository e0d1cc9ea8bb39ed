/*
 * Maps a PUB.checof row with an integer crit_num, descrip text, the mandat and att_secur flags,
 * the integers auth_lev and ledtim, and rep_file and entlab text.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
/// Checklist Parameter File
/// </summary>
[TableMetadata("PUB.checof", "inc", Description = "Checklist Parameter File")]
internal class Checof
{
    public int crit_num { get; set; }

    public string descrip { get; set; } = string.Empty;

    /// <summary>
    /// mandat and att_secur default to false, and auth_lev and ledtim default to 0, until they are
    /// set.
    /// </summary>
    public bool mandat { get; set; }

    public int auth_lev { get; set; }

    public string rep_file { get; set; } = string.Empty;

    public string entlab { get; set; } = string.Empty;

    public int ledtim { get; set; }

    public bool att_secur { get; set; }

    internal static class Columns
    {
        public const string crit_num = """crit-num""";
        public const string descrip = """descrip""";
        public const string mandat = """mandat""";
        public const string auth_lev = """auth-lev""";
        public const string rep_file = """rep-file""";
        public const string entlab = """entlab""";
        public const string ledtim = """ledtim""";
        public const string att_secur = """att-secur""";
    }
}
