/*
 * Maps PUB.csrctf, one correspondence transaction. A reference, date and time form the marked key.
 * Code, sender, recipient, subject, body, cost, and the linked company, action, correspondence and
 * issue numbers follow as plain columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.csrctf", "hrs", Description = "Correspondence Txn File")]
internal class Csrctf
{
    /// <summary>
    /// The key combines a text reference, a date and a text time, so one reference can recur at
    /// different moments.
    /// </summary>
    public string cor_ref { get; set; } = string.Empty;
    public DateTime cor_date { get; set; } = DateTime.MinValue;
    public string cor_time { get; set; } = string.Empty;
    public string cor_code { get; set; } = string.Empty;
    public string cor_mailer { get; set; } = string.Empty;
    public string cor_recipient { get; set; } = string.Empty;
    public string cor_subject { get; set; } = string.Empty;
    /// <summary>
    /// cor_body is a plain string, and no length limit is stated here.
    /// </summary>
    public string cor_body { get; set; } = string.Empty;
    public string pass_code { get; set; } = string.Empty;
    public DateTime eff_date { get; set; } = DateTime.MinValue;
    public decimal cor_cost { get; set; }
    public int company { get; set; }
    public int act_no { get; set; }
    public int cor_no { get; set; }
    public int iss_no { get; set; }

    /// <summary>
    /// Columns lists cost and the numeric links before the text fields, which is a different order
    /// from the properties above.
    /// </summary>
    internal static class Columns
    {
        // Primary Keys
        public const string cor_ref = "\"cor-ref\"";
        public const string cor_date = "\"cor-date\"";
        public const string cor_time = "\"cor-time\"";
        // Non-Primary Key Columns
        public const string cor_cost = "\"cor-cost\"";
        public const string company = "\"company\"";
        public const string act_no = "\"act-no\"";
        public const string cor_no = "\"cor-no\"";
        public const string iss_no = "\"iss-no\"";
        public const string cor_code = "\"cor-code\"";
        public const string cor_mailer = "\"cor-mailer\"";
        public const string cor_recipient = "\"cor-recipient\"";
        public const string cor_subject = "\"cor-subject\"";
        public const string cor_body = "\"cor-body\"";
        public const string pass_code = "\"pass-code\"";
        public const string eff_date = "\"eff-date\"";
    }
}
