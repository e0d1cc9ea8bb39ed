/*
 * Maps one row of the PUB.promail table to a plain object with a settable property per column. The
 * nested Columns class holds each column's name as a double-quoted SQL identifier, so hyphenated
 * names such as user-code can appear in query text.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

[TableMetadata("PUB.promail", "promun", Description = "Promun Mail")]
internal class Promail
{
    public string user_code { get; set; } = string.Empty;   /*  User code. Leave blank if sent to everyone.  */
    public string user_from { get; set; } = string.Empty;   /*  User that sent mail  */
    /// <summary>
    /// Unset dates hold DateTime.MinValue rather than null, so code that checks date_read must
    /// compare against MinValue.
    /// </summary>
    public DateTime date_sent { get; set; } = DateTime.MinValue;    /*  Date sent  */
    public DateTime date_read { get; set; } = DateTime.MinValue;    /*  Date mail was read  */
    public string line { get; set; } = string.Empty;
    public int seq { get; set; }


    internal static class Columns
    {
        public const string user_code = "\"user-code\"";
        public const string user_from = "\"user-from\"";
        public const string date_sent = "\"date-sent\"";
        public const string date_read = "\"date-read\"";
        public const string line = "\"line\"";
        public const string seq = "\"seq\"";
    }
}
