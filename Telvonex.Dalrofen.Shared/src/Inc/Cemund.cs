/*
 * Maps a PUB.cemund row: name and mname, an address block, phone, cell, fax and email text, an
 * active_status flag, an integer und_code, and comments. und_code has the same name and int type
 * as Cemmst.und_code.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
/// Service Providers
/// </summary>
[TableMetadata("PUB.cemund", "inc", Description = "Service Providers")]
internal class Cemund
{
    public string name { get; set; } = string.Empty;

    public string mname { get; set; } = string.Empty;

    public string addr1 { get; set; } = string.Empty;

    public string addr2 { get; set; } = string.Empty;

    public string addr3 { get; set; } = string.Empty;

    public string pcode { get; set; } = string.Empty;

    public string phone { get; set; } = string.Empty;

    public string cell { get; set; } = string.Empty;

    public string fax { get; set; } = string.Empty;

    public string email { get; set; } = string.Empty;

    /// <summary>
    /// active_status defaults to false, so a row built without setting it reads as not active.
    /// </summary>
    public bool active_status { get; set; }

    public int und_code { get; set; }

    public string comments { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string name = """name""";
        public const string mname = """mname""";
        public const string addr1 = """addr1""";
        public const string addr2 = """addr2""";
        public const string addr3 = """addr3""";
        public const string pcode = """pcode""";
        public const string phone = """phone""";
        public const string cell = """cell""";
        public const string fax = """fax""";
        public const string email = """email""";
        /// <summary>
        /// The column is "active-status" and und_code is stored as "und-code", following the
        /// underscore-to-hyphen pattern.
        /// </summary>
        public const string active_status = """active-status""";
        public const string und_code = """und-code""";
        public const string comments = """comments""";
    }
}
