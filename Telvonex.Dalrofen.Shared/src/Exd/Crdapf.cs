/*
 * Maps one row of the PUB.crdapf table, named in the TableMetadata attribute, onto a class of
 * settable properties. A nested Columns class holds the database column name for each property.
 * The class has no behaviour of its own and only carries values and names. Every string property
 * starts as string.Empty and every DateTime as DateTime.MinValue, so a new instance holds no nulls
 * until a caller assigns one. Each property and its column constant share one identifier, so
 * renaming one without the other breaks that pairing.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// The first argument is the schema-qualified table name, and the second is the "exd" key that
/// every class shown here also passes.
/// </summary>
[TableMetadata("PUB.crdapf", "exd", Description = "Creditors Application File")]
internal class Crdapf
{
    /// <summary>
    /// Held as decimal rather than int, so values beyond int's range fit. Crdcat declares a qpf_no
    /// of the same type and name.
    /// </summary>
    public decimal qpf_no { get; set; }

    /// <summary>
    /// Like every string here it starts as string.Empty, so unless code assigns null a missing
    /// value shows as a zero length rather than a null.
    /// </summary>
    public string name { get; set; } = string.Empty;

    public string addr1 { get; set; } = string.Empty;

    public string addr2 { get; set; } = string.Empty;

    public string addr3 { get; set; } = string.Empty;

    public string postcode { get; set; } = string.Empty;

    public string phone { get; set; } = string.Empty;

    public string fax { get; set; } = string.Empty;

    public string cell { get; set; } = string.Empty;

    public string email { get; set; } = string.Empty;

    public string website { get; set; } = string.Empty;

    public string contact_name { get; set; } = string.Empty;

    public string contact_title { get; set; } = string.Empty;

    public string vat_reg_no { get; set; } = string.Empty;

    /// <summary>
    /// vat_reg is a separate flag from vat_reg_no, and the class does not keep the two in step, so
    /// a row can have a number with the flag false or the reverse.
    /// </summary>
    public bool vat_reg { get; set; }

    public string income_tax { get; set; } = string.Empty;

    /// <summary>
    /// deliv_days, app_status and reason_code are plain ints that default to 0, so an unset value
    /// cannot be told apart from a stored 0.
    /// </summary>
    public int deliv_days { get; set; }

    public int app_status { get; set; }

    /// <summary>
    /// DateTime.MinValue is also default(DateTime), so a date that was never set and one stored as
    /// that value look the same; comparing against DateTime.MinValue catches both.
    /// </summary>
    public DateTime app_date { get; set; } = DateTime.MinValue;

    public DateTime last_review_date { get; set; } = DateTime.MinValue;

    public int reason_code { get; set; }

    public string reason { get; set; } = string.Empty;

    public string bnk_name { get; set; } = string.Empty;

    public string bnk_branch { get; set; } = string.Empty;

    /// <summary>
    /// Stored as decimal, so any leading zeros an account number has are not kept, and a
    /// fixed-width form has to be rebuilt when it is formatted.
    /// </summary>
    public decimal bnk_acc { get; set; }

    public string bnk_holder_name { get; set; } = string.Empty;

    public int bnk_acc_type { get; set; }

    /// <summary>
    /// The own_, man_, perc_ and ent_ decimals have no range check here, so whatever scale the
    /// stored values use passes through unchanged.
    /// </summary>
    public decimal own_perc { get; set; }

    public decimal own_disabled { get; set; }

    public decimal own_female { get; set; }

    public decimal man_black { get; set; }

    public decimal man_disabled { get; set; }

    public decimal man_female { get; set; }

    public decimal perc_black { get; set; }

    public decimal perc_disabled { get; set; }

    public decimal perc_female { get; set; }

    public decimal perc_skills_dev { get; set; }

    public decimal perc_pref_procure { get; set; }

    public decimal perc_local { get; set; }

    /// <summary>
    /// skills_dev, soc_involve, bee_suppliers and smme_suppliers are free strings, unlike the
    /// decimal perc_ values above, so no arithmetic can be done on them without parsing.
    /// </summary>
    public string skills_dev { get; set; } = string.Empty;

    public string soc_involve { get; set; } = string.Empty;

    public string bee_suppliers { get; set; } = string.Empty;

    public string smme_suppliers { get; set; } = string.Empty;

    public string lang { get; set; } = string.Empty;

    public int co_type { get; set; }

    public string coun_no { get; set; } = string.Empty;

    /// <summary>
    /// The *_doc strings and the *_no strings beside them are independent, and nothing here
    /// requires a document value when a number is set.
    /// </summary>
    public string reg_doc { get; set; } = string.Empty;

    public string shhold_doc { get; set; } = string.Empty;

    public string coun_ref { get; set; } = string.Empty;

    public string coun_doc { get; set; } = string.Empty;

    public string bnk_doc { get; set; } = string.Empty;

    public string vat_doc { get; set; } = string.Empty;

    public string paye_doc { get; set; } = string.Empty;

    public string uif_no { get; set; } = string.Empty;

    public string uif_doc { get; set; } = string.Empty;

    public string wcf_no { get; set; } = string.Empty;

    public string wcf_doc { get; set; } = string.Empty;

    public string off_no { get; set; } = string.Empty;

    public string off_doc { get; set; } = string.Empty;

    public string dis_doc { get; set; } = string.Empty;

    public string tax_doc { get; set; } = string.Empty;

    public string clear_doc { get; set; } = string.Empty;

    public string corr { get; set; } = string.Empty;

    public int operation { get; set; }

    public decimal turnover { get; set; }

    /// <summary>
    /// prev_named is not tied to prev_name or prev_reg, so those strings can be non-empty while the
    /// flag is false.
    /// </summary>
    public bool prev_named { get; set; }

    public string prev_name { get; set; } = string.Empty;

    public string prev_reg { get; set; } = string.Empty;

    public int sector { get; set; }

    public int bus_type { get; set; }

    public bool citizen { get; set; }

    public bool serv_rend { get; set; }

    public bool ind_contr { get; set; }

    public bool lab_brok { get; set; }

    /// <summary>
    /// serv_rend through serv_rend6 are six separate flags, not a collection, so each has its own
    /// column constant and must be read by name.
    /// </summary>
    public bool serv_rend2 { get; set; }

    public bool serv_rend3 { get; set; }

    public bool serv_rend4 { get; set; }

    public bool serv_rend5 { get; set; }

    public bool serv_rend6 { get; set; }

    public bool spm_inc { get; set; }

    public bool emp_tax { get; set; }

    public DateTime tax_valid_date { get; set; } = DateTime.MinValue;

    public bool state_service { get; set; }

    public bool company_state_service { get; set; }

    public bool next_of_kin_state { get; set; }

    public bool banned_nt { get; set; }

    /// <summary>
    /// pass_code and appr_code are plain strings with no format check in this class.
    /// </summary>
    public string pass_code { get; set; } = string.Empty;

    public string appr_code { get; set; } = string.Empty;

    public decimal sett_disc { get; set; }

    public decimal ent_perc { get; set; }

    public decimal ent_disabled { get; set; }

    public decimal ent_female { get; set; }

    public decimal credit_limit { get; set; }

    #region Column name constants
    /// <summary>
    /// The value of each constant is the column name with underscores turned into hyphens, wrapped
    /// in double quotes as SQL needs for identifiers that contain hyphens. The quotes are part of
    /// the value, so callers should insert it as it is and not quote it again.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// For example the property qpf_no maps to the text "qpf-no", quotes included.
        /// </summary>
        public const string qpf_no = "\"qpf-no\"";
        public const string name = "\"name\"";
        public const string addr1 = "\"addr1\"";
        public const string addr2 = "\"addr2\"";
        public const string addr3 = "\"addr3\"";
        public const string postcode = "\"postcode\"";
        public const string phone = "\"phone\"";
        public const string fax = "\"fax\"";
        public const string cell = "\"cell\"";
        public const string email = "\"email\"";
        public const string website = "\"website\"";
        public const string contact_name = "\"contact-name\"";
        public const string contact_title = "\"contact-title\"";
        public const string vat_reg_no = "\"vat-reg-no\"";
        public const string vat_reg = "\"vat-reg\"";
        public const string income_tax = "\"income-tax\"";
        public const string deliv_days = "\"deliv-days\"";
        public const string app_status = "\"app-status\"";
        public const string app_date = "\"app-date\"";
        public const string last_review_date = "\"last-review-date\"";
        public const string reason_code = "\"reason-code\"";
        public const string reason = "\"reason\"";
        public const string bnk_name = "\"bnk-name\"";
        public const string bnk_branch = "\"bnk-branch\"";
        public const string bnk_acc = "\"bnk-acc\"";
        public const string bnk_holder_name = "\"bnk-holder-name\"";
        public const string bnk_acc_type = "\"bnk-acc-type\"";
        public const string own_perc = "\"own-perc\"";
        public const string own_disabled = "\"own-disabled\"";
        public const string own_female = "\"own-female\"";
        public const string man_black = "\"man-black\"";
        public const string man_disabled = "\"man-disabled\"";
        public const string man_female = "\"man-female\"";
        public const string perc_black = "\"perc-black\"";
        public const string perc_disabled = "\"perc-disabled\"";
        public const string perc_female = "\"perc-female\"";
        public const string perc_skills_dev = "\"perc-skills-dev\"";
        public const string perc_pref_procure = "\"perc-pref-procure\"";
        public const string perc_local = "\"perc-local\"";
        public const string skills_dev = "\"skills-dev\"";
        public const string soc_involve = "\"soc-involve\"";
        public const string bee_suppliers = "\"bee-suppliers\"";
        public const string smme_suppliers = "\"smme-suppliers\"";
        public const string lang = "\"lang\"";
        public const string co_type = "\"co-type\"";
        public const string coun_no = "\"coun-no\"";
        public const string reg_doc = "\"reg-doc\"";
        public const string shhold_doc = "\"shhold-doc\"";
        public const string coun_ref = "\"coun-ref\"";
        public const string coun_doc = "\"coun-doc\"";
        public const string bnk_doc = "\"bnk-doc\"";
        public const string vat_doc = "\"vat-doc\"";
        public const string paye_doc = "\"paye-doc\"";
        public const string uif_no = "\"uif-no\"";
        public const string uif_doc = "\"uif-doc\"";
        public const string wcf_no = "\"wcf-no\"";
        public const string wcf_doc = "\"wcf-doc\"";
        public const string off_no = "\"off-no\"";
        public const string off_doc = "\"off-doc\"";
        public const string dis_doc = "\"dis-doc\"";
        public const string tax_doc = "\"tax-doc\"";
        public const string clear_doc = "\"clear-doc\"";
        public const string corr = "\"corr\"";
        public const string operation = "\"operation\"";
        public const string turnover = "\"turnover\"";
        public const string prev_named = "\"prev-named\"";
        public const string prev_name = "\"prev-name\"";
        public const string prev_reg = "\"prev-reg\"";
        public const string sector = "\"sector\"";
        public const string bus_type = "\"bus-type\"";
        public const string citizen = "\"citizen\"";
        public const string serv_rend = "\"serv-rend\"";
        public const string ind_contr = "\"ind-contr\"";
        public const string lab_brok = "\"lab-brok\"";
        public const string serv_rend2 = "\"serv-rend2\"";
        public const string serv_rend3 = "\"serv-rend3\"";
        public const string serv_rend4 = "\"serv-rend4\"";
        public const string serv_rend5 = "\"serv-rend5\"";
        public const string serv_rend6 = "\"serv-rend6\"";
        public const string spm_inc = "\"spm-inc\"";
        public const string emp_tax = "\"emp-tax\"";
        public const string tax_valid_date = "\"tax-valid-date\"";
        public const string state_service = "\"state-service\"";
        public const string company_state_service = "\"company-state-service\"";
        public const string next_of_kin_state = "\"next-of-kin-state\"";
        public const string banned_nt = "\"banned-nt\"";
        public const string pass_code = "\"pass-code\"";
        public const string appr_code = "\"appr-code\"";
        public const string sett_disc = "\"sett-disc\"";
        public const string ent_perc = "\"ent-perc\"";
        public const string ent_disabled = "\"ent-disabled\"";
        public const string ent_female = "\"ent-female\"";
        public const string credit_limit = "\"credit-limit\"";
    }
    #endregion
}
