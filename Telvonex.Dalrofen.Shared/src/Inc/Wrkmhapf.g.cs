using System.Data;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.wrkmhapf", "inc", Description = "Aplication Master File")]
    internal class Wrkmhapf
    {

        /// <summary>
        /// name (Type: character)
        /// Property: name
        /// Data column: "name"
        /// </summary>
        public string name { get; set; } = "";

        /// <summary>
        /// addr1 (Type: character)
        /// Property: addr1
        /// Data column: "addr1"
        /// </summary>
        public string addr1 { get; set; } = "";

        /// <summary>
        /// addr2 (Type: character)
        /// Property: addr2
        /// Data column: "addr2"
        /// </summary>
        public string addr2 { get; set; } = "";

        /// <summary>
        /// addr3 (Type: character)
        /// Property: addr3
        /// Data column: "addr3"
        /// </summary>
        public string addr3 { get; set; } = "";

        /// <summary>
        /// pcode (Type: character)
        /// Property: pcode
        /// Data column: "pcode"
        /// Array size: 6.
        /// </summary>
        public string pcode { get; set; } = "";

        /// <summary>
        /// applicant (Type: character)
        /// Property: applicant
        /// Data column: "applicant"
        /// </summary>
        public string applicant { get; set; } = "";

        /// <summary>
        /// gender (Type: character)
        /// Property: gender
        /// Data column: "gender"
        /// Array size: 6.
        /// </summary>
        public string gender { get; set; } = "";

        /// <summary>
        /// gender header
        /// </summary>
        public List<bool> genderValues
        {
            get
            {
                if (string.IsNullOrEmpty(gender))
                    return new List<bool>();
                
                return gender.Split(';', StringSplitOptions.RemoveEmptyEntries)
                             .Select(s =>
                             {
                                 if (string.IsNullOrWhiteSpace(s) || s == "?")
                                     return false;
                                 if (bool.TryParse(s, out var b))
                                     return b;
                                 // Basic mapping for common legacy values
                                 return s.ToLower() == "yes" || s == "1" || s.ToLower() == "true";
                             }).ToList();
            }
        }

        /// <summary>
        /// amt-applied (Type: decimal)
        /// Property: amt_applied
        /// Data column: "amt-applied"
        /// </summary>
        public decimal amt_applied { get; set; }

        /// <summary>
        /// idno (Type: character)
        /// Property: idno
        /// Data column: "idno"
        /// </summary>
        public string idno { get; set; } = "";

        /// <summary>
        /// dob (Type: character)
        /// Property: dob
        /// Data column: "dob"
        /// Array size: 6.
        /// </summary>
        public string dob { get; set; } = "";

        /// <summary>
        /// dob header
        /// </summary>
        public List<DateTime> dobValues
        {
            get
            {
                if (string.IsNullOrEmpty(dob))
                    return new List<DateTime>();
                
                return dob.Split(';', StringSplitOptions.RemoveEmptyEntries)
                          .Select(s =>
                          {
                              if (string.IsNullOrWhiteSpace(s) || s == "?")
                                  return DateTime.MinValue;
                              
                              if (DateTime.TryParse(s, out var dt))
                                  return dt;
                              
                              return DateTime.MinValue;
                          }).ToList();
            }
        }

        /// <summary>
        /// ph-tel (Type: character)
        /// Property: ph_tel
        /// Data column: "ph-tel"
        /// </summary>
        public string ph_tel { get; set; } = "";

        /// <summary>
        /// reg-addr1 (Type: character)
        /// Property: reg_addr1
        /// Data column: "reg-addr1"
        /// </summary>
        public string reg_addr1 { get; set; } = "";

        /// <summary>
        /// reg-addr2 (Type: character)
        /// Property: reg_addr2
        /// Data column: "reg-addr2"
        /// </summary>
        public string reg_addr2 { get; set; } = "";

        /// <summary>
        /// reg-addr3 (Type: character)
        /// Property: reg_addr3
        /// Data column: "reg-addr3"
        /// </summary>
        public string reg_addr3 { get; set; } = "";

        /// <summary>
        /// reg-pcode (Type: character)
        /// Property: reg_pcode
        /// Data column: "reg-pcode"
        /// Array size: 6.
        /// </summary>
        public string reg_pcode { get; set; } = "";

        /// <summary>
        /// company (Type: integer)
        /// Property: company
        /// Data column: "company"
        /// Array size: 6.
        /// </summary>
        public int company { get; set; }

        /// <summary>
        /// scheme (Type: integer)
        /// Property: scheme
        /// Data column: "scheme"
        /// Array size: 6.
        /// </summary>
        public int scheme { get; set; }

        /// <summary>
        /// ph-fax (Type: character)
        /// Property: ph_fax
        /// Data column: "ph-fax"
        /// </summary>
        public string ph_fax { get; set; } = "";

        /// <summary>
        /// ph-cell (Type: character)
        /// Property: ph_cell
        /// Data column: "ph-cell"
        /// </summary>
        public string ph_cell { get; set; } = "";

        /// <summary>
        /// email (Type: character)
        /// Property: email
        /// Data column: "email"
        /// </summary>
        public string email { get; set; } = "";

        /// <summary>
        /// res-addr1 (Type: character)
        /// Property: res_addr1
        /// Data column: "res-addr1"
        /// </summary>
        public string res_addr1 { get; set; } = "";

        /// <summary>
        /// res-addr2 (Type: character)
        /// Property: res_addr2
        /// Data column: "res-addr2"
        /// </summary>
        public string res_addr2 { get; set; } = "";

        /// <summary>
        /// res-addr3 (Type: character)
        /// Property: res_addr3
        /// Data column: "res-addr3"
        /// </summary>
        public string res_addr3 { get; set; } = "";

        /// <summary>
        /// area (Type: logical)
        /// Property: area
        /// Data column: "area"
        /// Array size: 6.
        /// </summary>
        public bool area { get; set; }

        /// <summary>
        /// nature (Type: character)
        /// Property: nature
        /// Data column: "nature"
        /// </summary>
        public string nature { get; set; } = "";

        /// <summary>
        /// employ-no (Type: integer)
        /// Property: employ_no
        /// Data column: "employ-no"
        /// Array size: 6.
        /// </summary>
        public int employ_no { get; set; }

        /// <summary>
        /// type (Type: character)
        /// Property: type
        /// Data column: "type"
        /// </summary>
        public string type { get; set; } = "";

        /// <summary>
        /// town (Type: character)
        /// Property: town
        /// Data column: "town"
        /// </summary>
        public string town { get; set; } = "";

        /// <summary>
        /// reg-no (Type: character)
        /// Property: reg_no
        /// Data column: "reg-no"
        /// </summary>
        public string reg_no { get; set; } = "";

        /// <summary>
        /// tax-no (Type: character)
        /// Property: tax_no
        /// Data column: "tax-no"
        /// </summary>
        public string tax_no { get; set; } = "";

        /// <summary>
        /// form-no (Type: character)
        /// Property: form_no
        /// Data column: "form-no"
        /// </summary>
        public string form_no { get; set; } = "";

        /// <summary>
        /// init-date (Type: date)
        /// Property: init_date
        /// Data column: "init-date"
        /// </summary>
        public DateTime init_date { get; set; } = DateTime.MinValue;

        /// <summary>
        /// appl-date (Type: date)
        /// Property: appl_date
        /// Data column: "appl-date"
        /// </summary>
        public DateTime appl_date { get; set; } = DateTime.MinValue;

        /// <summary>
        /// loan-type (Type: integer)
        /// Property: loan_type
        /// Data column: "loan-type"
        /// Array size: 6.
        /// </summary>
        public int loan_type { get; set; }

        /// <summary>
        /// ba-name (Type: character)
        /// Property: ba_name
        /// Data column: "ba-name"
        /// </summary>
        public string ba_name { get; set; } = "";

        /// <summary>
        /// loan-stat (Type: character)
        /// Property: loan_stat
        /// Data column: "loan-stat"
        /// </summary>
        public string loan_stat { get; set; } = "";

        /// <summary>
        /// stat-date (Type: date)
        /// Property: stat_date
        /// Data column: "stat-date"
        /// </summary>
        public DateTime stat_date { get; set; } = DateTime.MinValue;

        /// <summary>
        /// stat-note (Type: character)
        /// Property: stat_note
        /// Data column: "stat-note"
        /// </summary>
        public string stat_note { get; set; } = "";

        /// <summary>
        /// rej-reason (Type: character)
        /// Property: rej_reason
        /// Data column: "rej-reason"
        /// </summary>
        public string rej_reason { get; set; } = "";

        /// <summary>
        /// delay-reason (Type: character)
        /// Property: delay_reason
        /// Data column: "delay-reason"
        /// </summary>
        public string delay_reason { get; set; } = "";

        /// <summary>
        /// vat-no (Type: character)
        /// Property: vat_no
        /// Data column: "vat-no"
        /// </summary>
        public string vat_no { get; set; } = "";

        /// <summary>
        /// res-pcode (Type: character)
        /// Property: res_pcode
        /// Data column: "res-pcode"
        /// Array size: 6.
        /// </summary>
        public string res_pcode { get; set; } = "";

        /// <summary>
        /// amt-approved (Type: decimal)
        /// Property: amt_approved
        /// Data column: "amt-approved"
        /// Array size: 6.
        /// </summary>
        public decimal amt_approved { get; set; }

        /// <summary>
        /// appl-num (Type: integer)
        /// Property: appl_num
        /// Data column: "appl-num"
        /// </summary>
        public int appl_num { get; set; }

        /// <summary>
        /// collector (Type: character)
        /// Property: collector
        /// Data column: "collector"
        /// </summary>
        public string collector { get; set; } = "";

        /// <summary>
        /// int-rate (Type: decimal)
        /// Property: int_rate
        /// Data column: "int-rate"
        /// Array size: 6.
        /// </summary>
        public decimal int_rate { get; set; }

        /// <summary>
        /// periods (Type: integer)
        /// Property: periods
        /// Data column: "periods"
        /// Array size: 6.
        /// </summary>
        public int periods { get; set; }

        /// <summary>
        /// prime-link (Type: logical)
        /// Property: prime_link
        /// Data column: "prime-link"
        /// Array size: 6.
        /// </summary>
        public bool prime_link { get; set; }

        /// <summary>
        /// prime-diff (Type: decimal)
        /// Property: prime_diff
        /// Data column: "prime-diff"
        /// Array size: 6.
        /// </summary>
        public decimal prime_diff { get; set; }

        /// <summary>
        /// repay-amt (Type: decimal)
        /// Property: repay_amt
        /// Data column: "repay-amt"
        /// </summary>
        public decimal repay_amt { get; set; }

        /// <summary>
        /// rterm (Type: integer)
        /// Property: rterm
        /// Data column: "rterm"
        /// </summary>
        public int rterm { get; set; }

        /// <summary>
        /// cr-stat (Type: character)
        /// Property: cr_stat
        /// Data column: "cr-stat"
        /// </summary>
        public string cr_stat { get; set; } = "";

        /// <summary>
        /// rpayment (Type: character)
        /// Property: rpayment
        /// Data column: "rpayment"
        /// </summary>
        public string rpayment { get; set; } = "";

        /// <summary>
        /// rsalary (Type: decimal)
        /// Property: rsalary
        /// Data column: "rsalary"
        /// </summary>
        public decimal rsalary { get; set; }

        /// <summary>
        /// rmaxrent (Type: decimal)
        /// Property: rmaxrent
        /// Data column: "rmaxrent"
        /// </summary>
        public decimal rmaxrent { get; set; }

        /// <summary>
        /// co-type (Type: character)
        /// Property: co_type
        /// Data column: "co-type"
        /// </summary>
        public string co_type { get; set; } = "";

        /// <summary>
        /// remp-name (Type: character)
        /// Property: remp_name
        /// Data column: "remp-name"
        /// Array size: 6.
        /// </summary>
        public string remp_name { get; set; } = "";

        /// <summary>
        /// remp-addr1 (Type: character)
        /// Property: remp_addr1
        /// Data column: "remp-addr1"
        /// </summary>
        public string remp_addr1 { get; set; } = "";

        /// <summary>
        /// remp-addr2 (Type: character)
        /// Property: remp_addr2
        /// Data column: "remp-addr2"
        /// </summary>
        public string remp_addr2 { get; set; } = "";

        /// <summary>
        /// remp-addr3 (Type: character)
        /// Property: remp_addr3
        /// Data column: "remp-addr3"
        /// </summary>
        public string remp_addr3 { get; set; } = "";

        /// <summary>
        /// remp-pcode (Type: character)
        /// Property: remp_pcode
        /// Data column: "remp-pcode"
        /// </summary>
        public string remp_pcode { get; set; } = "";

        /// <summary>
        /// remp-contact (Type: character)
        /// Property: remp_contact
        /// Data column: "remp-contact"
        /// Array size: 6.
        /// </summary>
        public string remp_contact { get; set; } = "";

        /// <summary>
        /// remp-tel (Type: character)
        /// Property: remp_tel
        /// Data column: "remp-tel"
        /// Array size: 6.
        /// </summary>
        public string remp_tel { get; set; } = "";

        /// <summary>
        /// property (Type: integer)
        /// Property: property
        /// Data column: "property"
        /// Array size: 6.
        /// </summary>
        public int property { get; set; }

        // ============================================================
        // COLUMN NAME CONSTANTS
        // For use in Dapper Dynamic parameters and SQL queries
        // Usage: new { [Wrkmhapf.Columns.name] = value }
        // Provides compile-time safety for dynamic queries
        // ============================================================
        internal static class Columns
        {
            /// <summary>
            /// name (Type: character)
            /// Data column: "name"
            /// </summary>
            public const string name = "\"name\"";

            /// <summary>
            /// addr1 (Type: character)
            /// Data column: "addr1"
            /// </summary>
            public const string addr1 = "\"addr1\"";

            /// <summary>
            /// addr2 (Type: character)
            /// Data column: "addr2"
            /// </summary>
            public const string addr2 = "\"addr2\"";

            /// <summary>
            /// addr3 (Type: character)
            /// Data column: "addr3"
            /// </summary>
            public const string addr3 = "\"addr3\"";

            /// <summary>
            /// pcode (Type: character)
            /// Data column: "pcode"
            /// </summary>
            public const string pcode = "\"pcode\"";

            /// <summary>
            /// applicant (Type: character)
            /// Data column: "applicant"
            /// </summary>
            public const string applicant = "\"applicant\"";

            /// <summary>
            /// gender (Type: character)
            /// Data column: "gender"
            /// </summary>
            public const string gender = "\"gender\"";

            /// <summary>
            /// amt-applied (Type: decimal)
            /// Data column: "amt-applied"
            /// </summary>
            public const string amt_applied = "\"amt-applied\"";

            /// <summary>
            /// idno (Type: character)
            /// Data column: "idno"
            /// </summary>
            public const string idno = "\"idno\"";

            /// <summary>
            /// dob (Type: character)
            /// Data column: "dob"
            /// </summary>
            public const string dob = "\"dob\"";

            /// <summary>
            /// ph-tel (Type: character)
            /// Data column: "ph-tel"
            /// </summary>
            public const string ph_tel = "\"ph-tel\"";

            /// <summary>
            /// reg-addr1 (Type: character)
            /// Data column: "reg-addr1"
            /// </summary>
            public const string reg_addr1 = "\"reg-addr1\"";

            /// <summary>
            /// reg-addr2 (Type: character)
            /// Data column: "reg-addr2"
            /// </summary>
            public const string reg_addr2 = "\"reg-addr2\"";

            /// <summary>
            /// reg-addr3 (Type: character)
            /// Data column: "reg-addr3"
            /// </summary>
            public const string reg_addr3 = "\"reg-addr3\"";

            /// <summary>
            /// reg-pcode (Type: character)
            /// Data column: "reg-pcode"
            /// </summary>
            public const string reg_pcode = "\"reg-pcode\"";

            /// <summary>
            /// company (Type: integer)
            /// Data column: "company"
            /// </summary>
            public const string company = "\"company\"";

            /// <summary>
            /// scheme (Type: integer)
            /// Data column: "scheme"
            /// </summary>
            public const string scheme = "\"scheme\"";

            /// <summary>
            /// ph-fax (Type: character)
            /// Data column: "ph-fax"
            /// </summary>
            public const string ph_fax = "\"ph-fax\"";

            /// <summary>
            /// ph-cell (Type: character)
            /// Data column: "ph-cell"
            /// </summary>
            public const string ph_cell = "\"ph-cell\"";

            /// <summary>
            /// email (Type: character)
            /// Data column: "email"
            /// </summary>
            public const string email = "\"email\"";

            /// <summary>
            /// res-addr1 (Type: character)
            /// Data column: "res-addr1"
            /// </summary>
            public const string res_addr1 = "\"res-addr1\"";

            /// <summary>
            /// res-addr2 (Type: character)
            /// Data column: "res-addr2"
            /// </summary>
            public const string res_addr2 = "\"res-addr2\"";

            /// <summary>
            /// res-addr3 (Type: character)
            /// Data column: "res-addr3"
            /// </summary>
            public const string res_addr3 = "\"res-addr3\"";

            /// <summary>
            /// area (Type: logical)
            /// Data column: "area"
            /// </summary>
            public const string area = "\"area\"";

            /// <summary>
            /// nature (Type: character)
            /// Data column: "nature"
            /// </summary>
            public const string nature = "\"nature\"";

            /// <summary>
            /// employ-no (Type: integer)
            /// Data column: "employ-no"
            /// </summary>
            public const string employ_no = "\"employ-no\"";

            /// <summary>
            /// type (Type: character)
            /// Data column: "type"
            /// </summary>
            public const string type = "\"type\"";

            /// <summary>
            /// town (Type: character)
            /// Data column: "town"
            /// </summary>
            public const string town = "\"town\"";

            /// <summary>
            /// reg-no (Type: character)
            /// Data column: "reg-no"
            /// </summary>
            public const string reg_no = "\"reg-no\"";

            /// <summary>
            /// tax-no (Type: character)
            /// Data column: "tax-no"
            /// </summary>
            public const string tax_no = "\"tax-no\"";

            /// <summary>
            /// form-no (Type: character)
            /// Data column: "form-no"
            /// </summary>
            public const string form_no = "\"form-no\"";

            /// <summary>
            /// init-date (Type: date)
            /// Data column: "init-date"
            /// </summary>
            public const string init_date = "\"init-date\"";

            /// <summary>
            /// appl-date (Type: date)
            /// Data column: "appl-date"
            /// </summary>
            public const string appl_date = "\"appl-date\"";

            /// <summary>
            /// loan-type (Type: integer)
            /// Data column: "loan-type"
            /// </summary>
            public const string loan_type = "\"loan-type\"";

            /// <summary>
            /// ba-name (Type: character)
            /// Data column: "ba-name"
            /// </summary>
            public const string ba_name = "\"ba-name\"";

            /// <summary>
            /// loan-stat (Type: character)
            /// Data column: "loan-stat"
            /// </summary>
            public const string loan_stat = "\"loan-stat\"";

            /// <summary>
            /// stat-date (Type: date)
            /// Data column: "stat-date"
            /// </summary>
            public const string stat_date = "\"stat-date\"";

            /// <summary>
            /// stat-note (Type: character)
            /// Data column: "stat-note"
            /// </summary>
            public const string stat_note = "\"stat-note\"";

            /// <summary>
            /// rej-reason (Type: character)
            /// Data column: "rej-reason"
            /// </summary>
            public const string rej_reason = "\"rej-reason\"";

            /// <summary>
            /// delay-reason (Type: character)
            /// Data column: "delay-reason"
            /// </summary>
            public const string delay_reason = "\"delay-reason\"";

            /// <summary>
            /// vat-no (Type: character)
            /// Data column: "vat-no"
            /// </summary>
            public const string vat_no = "\"vat-no\"";

            /// <summary>
            /// res-pcode (Type: character)
            /// Data column: "res-pcode"
            /// </summary>
            public const string res_pcode = "\"res-pcode\"";

            /// <summary>
            /// amt-approved (Type: decimal)
            /// Data column: "amt-approved"
            /// </summary>
            public const string amt_approved = "\"amt-approved\"";

            /// <summary>
            /// appl-num (Type: integer)
            /// Data column: "appl-num"
            /// </summary>
            public const string appl_num = "\"appl-num\"";

            /// <summary>
            /// collector (Type: character)
            /// Data column: "collector"
            /// </summary>
            public const string collector = "\"collector\"";

            /// <summary>
            /// int-rate (Type: decimal)
            /// Data column: "int-rate"
            /// </summary>
            public const string int_rate = "\"int-rate\"";

            /// <summary>
            /// periods (Type: integer)
            /// Data column: "periods"
            /// </summary>
            public const string periods = "\"periods\"";

            /// <summary>
            /// prime-link (Type: logical)
            /// Data column: "prime-link"
            /// </summary>
            public const string prime_link = "\"prime-link\"";

            /// <summary>
            /// prime-diff (Type: decimal)
            /// Data column: "prime-diff"
            /// </summary>
            public const string prime_diff = "\"prime-diff\"";

            /// <summary>
            /// repay-amt (Type: decimal)
            /// Data column: "repay-amt"
            /// </summary>
            public const string repay_amt = "\"repay-amt\"";

            /// <summary>
            /// rterm (Type: integer)
            /// Data column: "rterm"
            /// </summary>
            public const string rterm = "\"rterm\"";

            /// <summary>
            /// cr-stat (Type: character)
            /// Data column: "cr-stat"
            /// </summary>
            public const string cr_stat = "\"cr-stat\"";

            /// <summary>
            /// rpayment (Type: character)
            /// Data column: "rpayment"
            /// </summary>
            public const string rpayment = "\"rpayment\"";

            /// <summary>
            /// rsalary (Type: decimal)
            /// Data column: "rsalary"
            /// </summary>
            public const string rsalary = "\"rsalary\"";

            /// <summary>
            /// rmaxrent (Type: decimal)
            /// Data column: "rmaxrent"
            /// </summary>
            public const string rmaxrent = "\"rmaxrent\"";

            /// <summary>
            /// co-type (Type: character)
            /// Data column: "co-type"
            /// </summary>
            public const string co_type = "\"co-type\"";

            /// <summary>
            /// remp-name (Type: character)
            /// Data column: "remp-name"
            /// </summary>
            public const string remp_name = "\"remp-name\"";

            /// <summary>
            /// remp-addr1 (Type: character)
            /// Data column: "remp-addr1"
            /// </summary>
            public const string remp_addr1 = "\"remp-addr1\"";

            /// <summary>
            /// remp-addr2 (Type: character)
            /// Data column: "remp-addr2"
            /// </summary>
            public const string remp_addr2 = "\"remp-addr2\"";

            /// <summary>
            /// remp-addr3 (Type: character)
            /// Data column: "remp-addr3"
            /// </summary>
            public const string remp_addr3 = "\"remp-addr3\"";

            /// <summary>
            /// remp-pcode (Type: character)
            /// Data column: "remp-pcode"
            /// </summary>
            public const string remp_pcode = "\"remp-pcode\"";

            /// <summary>
            /// remp-contact (Type: character)
            /// Data column: "remp-contact"
            /// </summary>
            public const string remp_contact = "\"remp-contact\"";

            /// <summary>
            /// remp-tel (Type: character)
            /// Data column: "remp-tel"
            /// </summary>
            public const string remp_tel = "\"remp-tel\"";

            /// <summary>
            /// property (Type: integer)
            /// Data column: "property"
            /// </summary>
            public const string property = "\"property\"";
        }
    }
}
