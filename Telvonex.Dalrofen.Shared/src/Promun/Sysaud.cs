/*
 * Maps a PUB.sysaud row holding user_code, prog, action and aud_field text and before and after
 * values as strings. It also has a DateTime aud_date with time as separate text, an extracted flag
 * and pass_code.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

/// <summary>
/// Systems Audit Trail. (Audit trail for user and menu maintenance)
/// </summary>
[TableMetadata("PUB.sysaud", "promun", Description = "Systems Audit Trail. (Audit trail for user and menu maintenance)")]
internal class Sysaud
{
    public string user_code { get; set; } = string.Empty;

    public string prog { get; set; } = string.Empty;

    public System.DateTime aud_date { get; set; } = System.DateTime.MinValue;

    public string action { get; set; } = string.Empty;

    public string aud_field { get; set; } = string.Empty;

    public string before { get; set; } = string.Empty;

    public string after { get; set; } = string.Empty;

    /// <summary>
    /// aud_time is text kept apart from the DateTime aud_date, so date and time come from two
    /// fields.
    /// </summary>
    public string aud_time { get; set; } = string.Empty;

    /// <summary>
    /// extracted defaults to false, so a newly built row reads as not extracted until it is set.
    /// </summary>
    public bool extracted { get; set; }

    public string pass_code { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string user_code = """user-code""";
        public const string prog = """prog""";
        public const string aud_date = """aud-date""";
        public const string action = """action""";
        public const string aud_field = """aud-field""";
        public const string before = """before""";
        public const string after = """after""";
        public const string aud_time = """aud-time""";
        public const string extracted = """extracted""";
        public const string pass_code = """pass-code""";
    }
}
