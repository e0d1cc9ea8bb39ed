using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

/// <summary>
/// Maps PUB.sessions, one row per active session keyed by pass_code.
/// </summary>
[TableMetadata("PUB.sessions", "promun", Description = "Session Control File")]
internal class Sessions
{
    public string pass_code { get; set; } = string.Empty;   /*  Session Id  */
    /// <summary>
    /// Despite its name, this field holds the user code, not the session id.
    /// </summary>
    public string id { get; set; } = string.Empty;          /*  User code  */
    public string ip { get; set; } = string.Empty;          /*  IP Address  */
    public string name { get; set; } = string.Empty;        /*  User first and last name  */
    public DateTime login_date { get; set; } = DateTime.MinValue;     /*  Date User session started  */
    /// <summary>
    /// Login and program times are kept as text, separate from login_date.
    /// </summary>
    public string login_time { get; set; } = string.Empty;  /*  Time user session started  */
    public string last_program { get; set; } = string.Empty;/*  The last program up and running  */
    public string program_time { get; set; } = string.Empty;/*  Tim the last program started running  */


    /// <summary>
    /// Quoted names keep the hyphens used by the table.
    /// </summary>
    internal static class Columns
    {
        public const string pass_code = "\"pass-code\"";
        public const string id = "\"id\"";
        public const string ip = "\"ip\"";
        public const string name = "\"name\"";
        public const string login_date = "\"login-date\"";
        public const string login_time = "\"login-time\"";
        public const string last_program = "\"last-program\"";
        public const string program_time = "\"program-time\"";
    }
}
