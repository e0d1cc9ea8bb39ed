/*
 * Holds one document record from PUB.cordoc. It has a number, category, type, author reference and
 * author type, dates for the document, its receipt and its filing, and subject text. It also has
 * register and file numbers, an amount, issue fields, and io and internal flags. Dates default to
 * DateTime.MinValue and strings to string.Empty. Columns lists doc_type before doc_auth_ref, which
 * has no effect because each constant is used by name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.cordoc", "hrs", Description = "Document Master")]
internal class Cordoc
{
    public int doc_no { get; set; }
    public int doc_cat { get; set; }
    public string doc_auth_ref { get; set; } = string.Empty;
    public int doc_type { get; set; }
    public DateTime doc_date { get; set; } = DateTime.MinValue;
    public DateTime doc_received { get; set; } = DateTime.MinValue;
    public string doc_sub { get; set; } = string.Empty;
    public string doc_sub_desc { get; set; } = string.Empty;
    public bool doc_ack { get; set; }
    public string doc_register_no { get; set; } = string.Empty;
    public decimal doc_amt { get; set; }
    /// <summary>
    /// Like doc_date and doc_received, an unset doc_file_date reads as DateTime.MinValue rather
    /// than null.
    /// </summary>
    public DateTime doc_file_date { get; set; } = DateTime.MinValue;
    public bool io { get; set; }
    public decimal doc_author { get; set; }
    public string iss_desc { get; set; } = string.Empty;
    public int iss_no { get; set; }
    public string doc_author_type { get; set; } = string.Empty;
    public string doc_file_no { get; set; } = string.Empty;
    /// <summary>
    /// The @ lets the C# keyword internal name a property; its column is plain "internal".
    /// </summary>
    public bool @internal { get; set; }

    internal static class Columns
    {
        public const string doc_no = "\"doc-no\"";
        public const string doc_cat = "\"doc-cat\"";
        public const string doc_type = "\"doc-type\"";
        public const string doc_auth_ref = "\"doc-auth-ref\"";
        public const string doc_date = "\"doc-date\"";
        public const string doc_received = "\"doc-received\"";
        public const string doc_sub = "\"doc-sub\"";
        public const string doc_sub_desc = "\"doc-sub-desc\"";
        public const string doc_ack = "\"doc-ack\"";
        public const string doc_register_no = "\"doc-register-no\"";
        public const string doc_amt = "\"doc-amt\"";
        public const string doc_file_date = "\"doc-file-date\"";
        public const string io = "\"io\"";
        public const string doc_author = "\"doc-author\"";
        public const string iss_desc = "\"iss-desc\"";
        public const string iss_no = "\"iss-no\"";
        public const string doc_author_type = "\"doc-author-type\"";
        public const string doc_file_no = "\"doc-file-no\"";
        public const string @internal = "\"internal\"";
    }
}
