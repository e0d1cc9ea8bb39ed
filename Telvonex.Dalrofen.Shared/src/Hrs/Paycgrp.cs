/*
 * Holds one cheque group record: the payee and three address lines, bank code and account, contact
 * person, phone, fax and email, deposit details and remarks, and the number and amount of the last
 * cheque. The nested Columns class gives the database name of each property, so queries can name a
 * column without retyping its hyphenated spelling.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Cheque Group
/// </summary>
[TableMetadata("PUB.paycgrp", "hrs", Description = "Cheque Group")]
internal class Paycgrp
{
    public int chq_grp { get; set; }
    public string payee { get; set; } = string.Empty;
    /// <summary>
    /// Address lines start as empty strings rather than null, as does every string property in this
    /// class.
    /// </summary>
    public string add1 { get; set; } = string.Empty;
    public string add2 { get; set; } = string.Empty;
    public string add3 { get; set; } = string.Empty;
    public int last_chq_no { get; set; }
    public decimal last_chq_amt { get; set; }
    public int bank_code { get; set; }
    public string bank_acc { get; set; } = string.Empty;
    public string chq_or_bnk { get; set; } = string.Empty;
    public bool indiv { get; set; }
    public string acc_type { get; set; } = string.Empty;
    /// <summary>
    /// ref is a C# keyword, so the property and its column constant both need the @ prefix. The
    /// database column itself is plain ref.
    /// </summary>
    public string @ref { get; set; } = string.Empty;
    public int pay_date { get; set; }
    public string contact_person { get; set; } = string.Empty;
    public string tel { get; set; } = string.Empty;
    public string fax { get; set; } = string.Empty;
    public string deposit_details { get; set; } = string.Empty;
    public string remarks { get; set; } = string.Empty;
    public string pcode { get; set; } = string.Empty;
    public string email { get; set; } = string.Empty;

    /// <summary>
    /// Each constant wraps the column name in double quotes because SQL accepts a hyphen only
    /// inside a delimited identifier. The property names swap those hyphens for underscores.
    /// </summary>
    internal static class Columns
    {
        public const string chq_grp = "\"chq-grp\"";
        public const string payee = "\"payee\"";
        public const string add1 = "\"add1\"";
        public const string add2 = "\"add2\"";
        public const string add3 = "\"add3\"";
        public const string last_chq_no = "\"last-chq-no\"";
        public const string last_chq_amt = "\"last-chq-amt\"";
        public const string bank_code = "\"bank-code\"";
        public const string bank_acc = "\"bank-acc\"";
        public const string chq_or_bnk = "\"chq-or-bnk\"";
        public const string indiv = "\"indiv\"";
        public const string acc_type = "\"acc-type\"";
        public const string @ref = "\"ref\"";
        public const string pay_date = "\"pay-date\"";
        public const string contact_person = "\"contact-person\"";
        public const string tel = "\"tel\"";
        public const string fax = "\"fax\"";
        public const string deposit_details = "\"deposit-details\"";
        public const string remarks = "\"remarks\"";
        public const string pcode = "\"pcode\"";
        public const string email = "\"email\"";
    }
}
