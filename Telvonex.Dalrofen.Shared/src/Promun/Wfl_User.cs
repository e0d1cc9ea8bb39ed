/*
 * Maps a PUB.wfl_user row: a usercode with name, email and cell text and a reports_to_user string.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

/// <summary>
/// WFL User
/// </summary>
[TableMetadata("PUB.wfl_user", "promun", Description = "WFL User")]
internal class Wfl_User
{
    public string usercode { get; set; } = string.Empty;

    /// <summary>
    /// reports_to_user is a plain string, and nothing in this class checks it against another row's
    /// usercode.
    /// </summary>
    public string reports_to_user { get; set; } = string.Empty;

    public string name { get; set; } = string.Empty;

    public string email { get; set; } = string.Empty;

    public string cell { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string usercode = """usercode""";
        public const string reports_to_user = """reports_to_user""";
        public const string name = """name""";
        public const string email = """email""";
        public const string cell = """cell""";
    }
}
