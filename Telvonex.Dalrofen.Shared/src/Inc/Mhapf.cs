/*
 * Holds one loan application row from PUB.mhapf. It carries applicant and company details, several
 * address blocks, loan amounts and terms, employer details, fee and contract figures, and bank
 * data. Columns pairs each property with its quoted database name. No value is computed or checked
 * here, so amounts, rates, terms and fees are carried exactly as they are assigned. The
 * applicant's personal fields repeat the names and types used in Mhapc.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
/// Loan Application Masterfile. (Aplication Master File)
/// </summary>
[TableMetadata("PUB.mhapf", "inc", Description = "Loan Application Masterfile. (Aplication Master File)")]
internal class Mhapf
{
    /// <summary>
    /// addr1 to addr3 plus pcode form one address block; the reg_, res_ and remp_ prefixes below
    /// repeat the same three-lines-plus-code shape, all starting as empty strings.
    /// </summary>
    public string addr1 { get; set; } = string.Empty;
    public string addr2 { get; set; } = string.Empty;
    public string addr3 { get; set; } = string.Empty;
    public string pcode { get; set; } = string.Empty;
    public string applicant { get; set; } = string.Empty;
    /// <summary>
    /// Money fields such as amt_applied, amt_approved and repay_amt are decimal, keeping exact
    /// cents, and default to 0, which cannot be told apart from an explicit zero.
    /// </summary>
    public decimal amt_applied { get; set; }
    public string reg_addr1 { get; set; } = string.Empty;
    public string reg_addr2 { get; set; } = string.Empty;
    public string reg_addr3 { get; set; } = string.Empty;
    public string reg_pcode { get; set; } = string.Empty;
    public int company { get; set; }
    public int scheme { get; set; }
    /// <summary>
    /// area is a bool, not text, so it can only hold two states, and it starts false.
    /// </summary>
    public bool area { get; set; }
    public int pot_empl_perm { get; set; }
    public string type { get; set; } = string.Empty;
    public string town { get; set; } = string.Empty;
    public string reg_no { get; set; } = string.Empty;
    public string tax_no { get; set; } = string.Empty;
    public string form_no { get; set; } = string.Empty;
    /// <summary>
    /// init_date, appl_date and stat_date each start at DateTime.MinValue, so a check for an unset
    /// date has to compare with that value, not null.
    /// </summary>
    public DateTime init_date { get; set; } = DateTime.MinValue;
    public DateTime appl_date { get; set; } = DateTime.MinValue;
    public string ba_name { get; set; } = string.Empty;
    /// <summary>
    /// loan_stat is free text; this class places no restriction on the values it may hold.
    /// </summary>
    public string loan_stat { get; set; } = string.Empty;
    public DateTime stat_date { get; set; } = DateTime.MinValue;
    public string stat_note { get; set; } = string.Empty;
    public string rej_reason { get; set; } = string.Empty;
    public string delay_reason { get; set; } = string.Empty;
    public string vat_no { get; set; } = string.Empty;
    public decimal amt_approved { get; set; }
    public int appl_num { get; set; }
    public string collector { get; set; } = string.Empty;
    /// <summary>
    /// int_rate, prime_link and prime_diff are stored side by side as decimal, bool and decimal; no
    /// rate is derived from them in this class.
    /// </summary>
    public decimal int_rate { get; set; }
    public int periods { get; set; }
    public bool prime_link { get; set; }
    public decimal prime_diff { get; set; }
    public decimal repay_amt { get; set; }
    public int rterm { get; set; }
    public string cr_stat { get; set; } = string.Empty;
    public string rpayment { get; set; } = string.Empty;
    public string sub_region { get; set; } = string.Empty;
    public decimal rsalary { get; set; }
    public decimal rmaxrent { get; set; }
    public string co_type { get; set; } = string.Empty;
    public string remp_name { get; set; } = string.Empty;
    public string remp_addr1 { get; set; } = string.Empty;
    public string remp_addr2 { get; set; } = string.Empty;
    public string remp_addr3 { get; set; } = string.Empty;
    public string remp_pcode { get; set; } = string.Empty;
    public string remp_contact { get; set; } = string.Empty;
    public string remp_tel { get; set; } = string.Empty;
    public int property { get; set; }
    public int pot_empl_temp { get; set; }
    public decimal turnover { get; set; }
    public string confid_index { get; set; } = string.Empty;
    public int loan_type { get; set; }
    public int employ_no { get; set; }
    public string email { get; set; } = string.Empty;
    public string ph_cell { get; set; } = string.Empty;
    public string ph_fax { get; set; } = string.Empty;
    public string ph_tel { get; set; } = string.Empty;
    /// <summary>
    /// From here the applicant's personal details (dob, name, gender, idno, phones, email,
    /// residential address, titles, initials, surname) repeat the names and types of the same
    /// fields in Mhapc, so values carry across between the two field by field without conversion.
    /// </summary>
    public DateTime dob { get; set; } = DateTime.MinValue;
    public string name { get; set; } = string.Empty;
    public bool gender { get; set; }
    public string res_addr1 { get; set; } = string.Empty;
    public string res_addr2 { get; set; } = string.Empty;
    public string res_addr3 { get; set; } = string.Empty;
    public string res_pcode { get; set; } = string.Empty;
    public string idno { get; set; } = string.Empty;
    public string remp_proj1 { get; set; } = string.Empty;
    public string remp_proj2 { get; set; } = string.Empty;
    public string titles { get; set; } = string.Empty;
    public string initials { get; set; } = string.Empty;
    public string meta_name { get; set; } = string.Empty;
    public string surname { get; set; } = string.Empty;
    public int pay_no { get; set; }
    /// <summary>
    /// Each fee pairs a minimum amount with a percentage (fee_invgate_min with fee_invgate_perc,
    /// fee_perfgaur_min with fee_perfgaur_perc); both are decimal, and this class does not combine
    /// them into a charge.
    /// </summary>
    public decimal fee_invgate_min { get; set; }
    public decimal fee_invgate_perc { get; set; }
    public decimal fac_start_perc { get; set; }
    public decimal fac_end_perc { get; set; }
    public decimal fee_perfgaur_min { get; set; }
    public decimal fee_perfgaur_perc { get; set; }
    /// <summary>
    /// contract_value is decimal and contract_term an int; nothing here compares them with the loan
    /// amounts or periods above.
    /// </summary>
    public decimal contract_value { get; set; }
    public int contract_term { get; set; }
    public int perf_type { get; set; }
    public int invest_type { get; set; }
    public int emp_code { get; set; }
    public int fin_type { get; set; }
    public decimal fee_amt { get; set; }
    public int fee_type { get; set; }
    public int paydays { get; set; }
    /// <summary>
    /// acc is a decimal, like acc in Hlmstaud and Mhcbnk, so the same value fits all three without
    /// conversion.
    /// </summary>
    public decimal acc { get; set; }
    public string bank_branch { get; set; } = string.Empty;
    /// <summary>
    /// bank_acc is text here but a decimal in Mhcbnk, so moving a value between the two needs a
    /// conversion, and a string holding non-digit characters will not convert.
    /// </summary>
    public string bank_acc { get; set; } = string.Empty;
    public int sector { get; set; }

    /// <summary>
    /// The constants are not in the same order as the properties (acc, bank_branch and fee_type sit
    /// elsewhere), so match members by name, not by position. Each property has a constant of the
    /// same name holding its quoted, hyphenated column, for example amt_applied maps to
    /// "amt-applied".
    /// </summary>
    internal static class Columns
    {
        public const string addr1 = @"""addr1""";
        public const string addr2 = @"""addr2""";
        public const string addr3 = @"""addr3""";
        public const string pcode = @"""pcode""";
        public const string applicant = @"""applicant""";
        public const string amt_applied = @"""amt-applied""";
        public const string reg_addr1 = @"""reg-addr1""";
        public const string reg_addr2 = @"""reg-addr2""";
        public const string reg_addr3 = @"""reg-addr3""";
        public const string reg_pcode = @"""reg-pcode""";
        public const string company = @"""company""";
        public const string scheme = @"""scheme""";
        public const string area = @"""area""";
        public const string pot_empl_perm = @"""pot-empl-perm""";
        public const string type = @"""type""";
        public const string town = @"""town""";
        public const string reg_no = @"""reg-no""";
        public const string tax_no = @"""tax-no""";
        public const string form_no = @"""form-no""";
        public const string init_date = @"""init-date""";
        public const string appl_date = @"""appl-date""";
        public const string ba_name = @"""ba-name""";
        public const string loan_stat = @"""loan-stat""";
        public const string stat_date = @"""stat-date""";
        public const string stat_note = @"""stat-note""";
        public const string rej_reason = @"""rej-reason""";
        public const string delay_reason = @"""delay-reason""";
        public const string vat_no = @"""vat-no""";
        public const string amt_approved = @"""amt-approved""";
        public const string appl_num = @"""appl-num""";
        public const string collector = @"""collector""";
        public const string int_rate = @"""int-rate""";
        public const string periods = @"""periods""";
        public const string prime_link = @"""prime-link""";
        public const string prime_diff = @"""prime-diff""";
        public const string repay_amt = @"""repay-amt""";
        public const string rterm = @"""rterm""";
        public const string cr_stat = @"""cr-stat""";
        public const string rpayment = @"""rpayment""";
        public const string sub_region = @"""sub-region""";
        public const string rsalary = @"""rsalary""";
        public const string rmaxrent = @"""rmaxrent""";
        public const string co_type = @"""co-type""";
        public const string remp_name = @"""remp-name""";
        public const string remp_addr1 = @"""remp-addr1""";
        public const string remp_addr2 = @"""remp-addr2""";
        public const string remp_addr3 = @"""remp-addr3""";
        public const string remp_pcode = @"""remp-pcode""";
        public const string remp_contact = @"""remp-contact""";
        public const string remp_tel = @"""remp-tel""";
        public const string property = @"""property""";
        public const string pot_empl_temp = @"""pot-empl-temp""";
        public const string turnover = @"""turnover""";
        public const string confid_index = @"""confid-index""";
        public const string loan_type = @"""loan-type""";
        public const string employ_no = @"""employ-no""";
        public const string email = @"""email""";
        public const string ph_cell = @"""ph-cell""";
        public const string ph_fax = @"""ph-fax""";
        public const string ph_tel = @"""ph-tel""";
        public const string dob = @"""dob""";
        public const string name = @"""name""";
        public const string gender = @"""gender""";
        public const string acc = @"""acc""";
        public const string res_addr1 = @"""res-addr1""";
        public const string res_addr2 = @"""res-addr2""";
        public const string res_addr3 = @"""res-addr3""";
        public const string res_pcode = @"""res-pcode""";
        public const string idno = @"""idno""";
        public const string remp_proj1 = @"""remp-proj1""";
        public const string remp_proj2 = @"""remp-proj2""";
        public const string titles = @"""titles""";
        public const string initials = @"""initials""";
        public const string meta_name = @"""meta-name""";
        public const string surname = @"""surname""";
        public const string pay_no = @"""pay-no""";
        public const string fee_invgate_min = @"""fee-invgate-min""";
        public const string fee_invgate_perc = @"""fee-invgate-perc""";
        public const string fac_start_perc = @"""fac-start-perc""";
        public const string fac_end_perc = @"""fac-end-perc""";
        public const string fee_perfgaur_min = @"""fee-perfgaur-min""";
        public const string fee_perfgaur_perc = @"""fee-perfgaur-perc""";
        public const string contract_value = @"""contract-value""";
        public const string contract_term = @"""contract-term""";
        public const string perf_type = @"""perf-type""";
        public const string invest_type = @"""invest-type""";
        public const string emp_code = @"""emp-code""";
        public const string fin_type = @"""fin-type""";
        public const string fee_amt = @"""fee-amt""";
        public const string bank_branch = @"""bank-branch""";
        public const string fee_type = @"""fee-type""";
        public const string paydays = @"""paydays""";
        public const string bank_acc = @"""bank-acc""";
        public const string sector = @"""sector""";
    }
}
