/*
 * Maps a PUB.crdamf row to a wide property bag, covering identity, address, banking, tax, balance
 * and status fields. Its nested Columns class gives each column's double-quoted, hyphenated name
 * under the matching property name. Several fields share names and types with other classes here,
 * such as active with Crdact and qpf_no with Crdaddr. Defaults are empty strings,
 * DateTime.MinValue for dates, zero for numbers and false for bools. The class enforces no ranges
 * or links between fields.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.crdamf", "exd", Description = "Creditors Masterfile. (Creditors Accounts Master File)")]
    internal class Crdamf
    {
        /// <summary>
        /// br_code and account are ints, as are the fields of the same names on Cmmqdf.
        /// </summary>
        public int br_code { get; set; }
        public int account { get; set; }
        public string sort_name { get; set; } = string.Empty;
        public string cdv { get; set; } = string.Empty;
        public string name { get; set; } = string.Empty;
        /// <summary>
        /// addr1 to addr3 and postcode repeat the field names used on Crdaddr, which keeps
        /// additional addresses per qpf_no.
        /// </summary>
        public string addr1 { get; set; } = string.Empty;
        public string addr2 { get; set; } = string.Empty;
        public string addr3 { get; set; } = string.Empty;
        public string postcode { get; set; } = string.Empty;
        /// <summary>
        /// disc_perc is stored as a decimal exactly as given; no range is enforced here.
        /// </summary>
        public decimal disc_perc { get; set; }
        /// <summary>
        /// Defaults to DateTime.MinValue, so an account with no payment date set reads as that
        /// value, not null.
        /// </summary>
        public DateTime date_lst_pay { get; set; } = DateTime.MinValue;
        /// <summary>
        /// ytd_pur, ytd_disc and bal are plain decimals; the class does not recalculate them.
        /// </summary>
        public decimal ytd_pur { get; set; }
        public decimal ytd_disc { get; set; }
        public int terms { get; set; }
        public string pay_type { get; set; } = string.Empty;
        public string contact { get; set; } = string.Empty;
        public decimal bal { get; set; }
        public string supp_info { get; set; } = string.Empty;
        public string phone { get; set; } = string.Empty;
        public string phys_addr { get; set; } = string.Empty;
        public string supp_acct { get; set; } = string.Empty;
        public string lang { get; set; } = string.Empty;
        public string fax { get; set; } = string.Empty;
        /// <summary>
        /// vat_reg is a bool, while vat_reg_no is a separate string; the class does not tie the
        /// flag to whether a number is present.
        /// </summary>
        public bool vat_reg { get; set; }
        public int company { get; set; }
        public string bank_branch { get; set; } = string.Empty;
        public int acc_type { get; set; }
        public string row { get; set; } = string.Empty;
        /// <summary>
        /// Defaults to false, so an unset account reads as not blocked.
        /// </summary>
        public bool block { get; set; }
        public string acc_group { get; set; } = string.Empty;
        /// <summary>
        /// db_acc is a decimal; among the constants it comes before acc_group, the reverse of the
        /// property order.
        /// </summary>
        public decimal db_acc { get; set; }
        public string old_account { get; set; } = string.Empty;
        public string vat_reg_no { get; set; } = string.Empty;
        public string email { get; set; } = string.Empty;
        /// <summary>
        /// An int with the same name and type as Crdact.active.
        /// </summary>
        public int active { get; set; }
        public string bank_acc { get; set; } = string.Empty;
        /// <summary>
        /// Decimal, matching Crdaddr.qpf_no, so the two hold values of the same type.
        /// </summary>
        public decimal qpf_no { get; set; }
        public string income_tax { get; set; } = string.Empty;
        /// <summary>
        /// credit_limit and min_limit are separate decimals; nothing here checks one against the
        /// other.
        /// </summary>
        public decimal credit_limit { get; set; }
        public string tax_clearance_no { get; set; } = string.Empty;
        public string sdl_no { get; set; } = string.Empty;
        public string uif_no { get; set; } = string.Empty;
        public string paye_no { get; set; } = string.Empty;
        public string category { get; set; } = string.Empty;
        /// <summary>
        /// turnover and hdi are decimals stored as given.
        /// </summary>
        public decimal turnover { get; set; }
        public decimal hdi { get; set; }
        public string reg_no { get; set; } = string.Empty;
        /// <summary>
        /// bee_status and bee_proc_recog are ints, while bee_exp_date is a DateTime defaulting to
        /// DateTime.MinValue.
        /// </summary>
        public int bee_status { get; set; }
        public DateTime bee_exp_date { get; set; } = DateTime.MinValue;
        public int bee_proc_recog { get; set; }
        public string bee_cert_no { get; set; } = string.Empty;
        public string bee_issued_by { get; set; } = string.Empty;
        public decimal min_limit { get; set; }
        public string enterprise_type { get; set; } = string.Empty;
        public string eft_refer { get; set; } = string.Empty;
        public string cell { get; set; } = string.Empty;
        /// <summary>
        /// province, district, municipal, city and suburb are separate strings, apart from addr1 to
        /// addr3.
        /// </summary>
        public string province { get; set; } = string.Empty;
        public string district { get; set; } = string.Empty;
        public string municipal { get; set; } = string.Empty;
        public string city { get; set; } = string.Empty;
        public string suburb { get; set; } = string.Empty;
        /// <summary>
        /// Defaults to DateTime.MinValue, like the other dates here, so an unset expiry is that
        /// value.
        /// </summary>
        public DateTime tax_clearance_exp_date { get; set; } = DateTime.MinValue;
        public string csd_no { get; set; } = string.Empty;

        internal static class Columns
        {
            /// <summary>
            /// Each constant's text includes its own double quotes, so Columns.br_code produces
            /// "br-code" ready to drop into SQL text.
            /// </summary>
            public const string br_code = "\"br-code\"";
            public const string account = "\"account\"";
            public const string sort_name = "\"sort-name\"";
            public const string cdv = "\"cdv\"";
            public const string name = "\"name\"";
            public const string addr1 = "\"addr1\"";
            public const string addr2 = "\"addr2\"";
            public const string addr3 = "\"addr3\"";
            public const string postcode = "\"postcode\"";
            public const string disc_perc = "\"disc-perc\"";
            public const string date_lst_pay = "\"date-lst-pay\"";
            public const string ytd_pur = "\"ytd-pur\"";
            public const string ytd_disc = "\"ytd-disc\"";
            public const string terms = "\"terms\"";
            public const string pay_type = "\"pay-type\"";
            public const string contact = "\"contact\"";
            public const string bal = "\"bal\"";
            public const string supp_info = "\"supp-info\"";
            public const string phone = "\"phone\"";
            public const string phys_addr = "\"phys-addr\"";
            public const string supp_acct = "\"supp-acct\"";
            public const string lang = "\"lang\"";
            public const string fax = "\"fax\"";
            public const string vat_reg = "\"vat-reg\"";
            public const string company = "\"company\"";
            public const string bank_branch = "\"bank-branch\"";
            public const string acc_type = "\"acc-type\"";
            public const string row = "\"row\"";
            public const string block = "\"block\"";
            /// <summary>
            /// db_acc is listed before acc_group here, unlike the properties, so pair constants by
            /// name, not position.
            /// </summary>
            public const string db_acc = "\"db-acc\"";
            public const string acc_group = "\"acc-group\"";
            public const string old_account = "\"old-account\"";
            public const string vat_reg_no = "\"vat-reg-no\"";
            public const string email = "\"email\"";
            public const string active = "\"active\"";
            public const string bank_acc = "\"bank-acc\"";
            public const string qpf_no = "\"qpf-no\"";
            public const string income_tax = "\"income-tax\"";
            public const string credit_limit = "\"credit-limit\"";
            public const string tax_clearance_no = "\"tax-clearance-no\"";
            public const string sdl_no = "\"sdl-no\"";
            public const string uif_no = "\"uif-no\"";
            public const string paye_no = "\"paye-no\"";
            public const string category = "\"category\"";
            public const string turnover = "\"turnover\"";
            public const string hdi = "\"hdi\"";
            public const string reg_no = "\"reg-no\"";
            public const string bee_status = "\"bee-status\"";
            public const string bee_exp_date = "\"bee-exp-date\"";
            public const string bee_proc_recog = "\"bee-proc-recog\"";
            public const string bee_cert_no = "\"bee-cert-no\"";
            public const string bee_issued_by = "\"bee-issued-by\"";
            public const string min_limit = "\"min-limit\"";
            public const string enterprise_type = "\"enterprise-type\"";
            public const string eft_refer = "\"eft-refer\"";
            public const string cell = "\"cell\"";
            public const string province = "\"province\"";
            public const string district = "\"district\"";
            public const string municipal = "\"municipal\"";
            public const string city = "\"city\"";
            public const string suburb = "\"suburb\"";
            /// <summary>
            /// Like every constant here, its value is fixed at compile time and copied into each
            /// place that uses it.
            /// </summary>
            public const string tax_clearance_exp_date = "\"tax-clearance-exp-date\"";
            public const string csd_no = "\"csd-no\"";
        }
    }
}
