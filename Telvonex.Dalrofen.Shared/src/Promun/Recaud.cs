/*
 * Maps one audit row from PUB.recaud. Each row records an action on a field of a file, the values
 * before and after, the program and pass code behind it, and up to five key values, each paired
 * with a description. Columns gives the quoted SQL column names, so hyphenated names such as
 * aud-date can be used in queries.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

[TableMetadata("PUB.recaud", "promun", Description = "Rec Audit File. (Audit File (rec database) )")]
internal class Recaud
{
    public string action { get; set; } = string.Empty;
    public string after { get; set; } = string.Empty;
    /// <summary>
    /// The date and time are stored in separate columns, with aud_time as text, so ordering audit
    /// rows by time needs both.
    /// </summary>
    public DateTime aud_date { get; set; } = DateTime.MinValue;
    public string aud_field { get; set; } = string.Empty;
    public string aud_time { get; set; } = string.Empty;
    /// <summary>
    /// Before and after are both strings, whatever the type of the field that changed.
    /// </summary>
    public string before { get; set; } = string.Empty;
    /// <summary>
    /// A flag on the row; nothing in this class sets or reads it.
    /// </summary>
    public bool extracted { get; set; }
    public string pass_code { get; set; } = string.Empty;
    public string program { get; set; } = string.Empty;
    public string aud_file { get; set; } = string.Empty;
    /// <summary>
    /// The keyN and keyNdesc pairs come in five slots. Unused slots keep their empty-string
    /// default, not null.
    /// </summary>
    public string key1desc { get; set; } = string.Empty;
    public string key2 { get; set; } = string.Empty;
    public string key2desc { get; set; } = string.Empty;
    public string key3 { get; set; } = string.Empty;
    public string key3desc { get; set; } = string.Empty;
    public string key4 { get; set; } = string.Empty;
    public string key4desc { get; set; } = string.Empty;
    public string key1 { get; set; } = string.Empty;
    public string key5desc { get; set; } = string.Empty;
    public string key5 { get; set; } = string.Empty;


    internal static class Columns
    {
        public const string action = "\"action\"";
        public const string after = "\"after\"";
        public const string aud_date = "\"aud-date\"";
        public const string aud_field = "\"aud-field\"";
        public const string aud_time = "\"aud-time\"";
        public const string before = "\"before\"";
        public const string extracted = "\"extracted\"";
        public const string pass_code = "\"pass-code\"";
        public const string program = "\"program\"";
        public const string aud_file = "\"aud-file\"";
        public const string key1desc = "\"key1desc\"";
        public const string key2 = "\"key2\"";
        public const string key2desc = "\"key2desc\"";
        public const string key3 = "\"key3\"";
        public const string key3desc = "\"key3desc\"";
        public const string key4 = "\"key4\"";
        public const string key4desc = "\"key4desc\"";
        public const string key1 = "\"key1\"";
        public const string key5desc = "\"key5desc\"";
        public const string key5 = "\"key5\"";
    }
}
