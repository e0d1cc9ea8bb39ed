/*
 * Maps one row of PUB.muncmf onto a public class of settable properties. Strings start empty and
 * dates start at DateTime.MinValue. Eight columns hold semicolon-separated text, and each has a
 * read-only companion that splits and parses it into a list of strings, ints or dates on every
 * read. The companions turn "?", blank and unparsable parts into an empty string, 0 or
 * DateTime.MinValue. The nested Columns class gives each stored property its quoted, hyphenated
 * column name, and MaxWidths lists integer widths for many of the text columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
/// The attribute links the class to PUB.muncmf in the "inc" group. Unlike most classes here, Muncmf
/// and its Columns are public, so code outside the assembly can use them.
/// </summary>
[TableMetadata("PUB.muncmf", "inc", Description = "Debtors Masterfile. (Consumer Master File)")]
public class Muncmf
{
    /// <summary>
    /// acc is a decimal, not an integer type, and the acc columns in Muncmfaud and Muncut are
    /// decimal too. Keep that type when matching accounts across these classes so no conversion or
    /// rounding is needed.
    /// </summary>
    public decimal acc { get; set; }
    public string st_name { get; set; } = string.Empty;
    public string st_no { get; set; } = string.Empty;
    public string sortname { get; set; } = string.Empty;
    public string name { get; set; } = string.Empty;
    public string addr1 { get; set; } = string.Empty;
    public string addr2 { get; set; } = string.Empty;
    public string addr3 { get; set; } = string.Empty;
    public string pcode { get; set; } = string.Empty;
    public string owner { get; set; } = string.Empty;
    public string lang { get; set; } = string.Empty;
    /// <summary>
    /// This is stored as a bool, so only two states are possible, unlike active below.
    /// </summary>
    public bool staff { get; set; }
    public int cons_code { get; set; }
    public string emp_ref_no { get; set; } = string.Empty;
    public string m_or_y { get; set; } = string.Empty;
    public string phone { get; set; } = string.Empty;
    public int dept { get; set; }
    public int employer { get; set; }
    public bool print_acc { get; set; }
    public int no_accts { get; set; }
    /// <summary>
    /// active is an int, not a bool like staff or print_acc, so it can hold more than two values.
    /// </summary>
    public int active { get; set; }
    /// <summary>
    /// erf_no and old_erf_no are decimals, as are erf_id and unit_id further down.
    /// </summary>
    public decimal erf_no { get; set; }
    public decimal old_erf_no { get; set; }
    public int rates_tarif { get; set; }
    public int area { get; set; }
    public int site { get; set; }
    public int bldg { get; set; }
    public int nr_site { get; set; }
    public int nr_bldg { get; set; }
    public int zoning { get; set; }
    public int usage { get; set; }
    public int suburb { get; set; }
    public bool my_next_yr { get; set; }
    public string block { get; set; } = string.Empty;
    public string idno { get; set; } = string.Empty;
    public string old_acc { get; set; } = string.Empty;
    public decimal pcnt { get; set; }
    public bool dr_run { get; set; }
    public string addr_flag { get; set; } = string.Empty;
    /// <summary>
    /// Unlike the numeric lists, parts stay as text. "A;?; ;B" gives ["A", "", "", "B"]. Nothing
    /// trims, so a part such as " B" keeps its leading space.
    /// </summary>
    public List<string> addr_flagValues => string.IsNullOrEmpty(addr_flag) ? [] : addr_flag.Split(';', StringSplitOptions.RemoveEmptyEntries)
                                                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? string.Empty : s)
                                                .ToList();
    public int route { get; set; }
    public int elec_zone { get; set; }
    public int water_zone { get; set; }
    /// <summary>
    /// DateTime.MinValue is the same as default(DateTime). It is also the value that the list
    /// parsers below return for "?", blank or unparsable date parts.
    /// </summary>
    public DateTime meter_date { get; set; } = DateTime.MinValue;
    public DateTime lst_met_date { get; set; } = DateTime.MinValue;
    public string sv_tar { get; set; } = string.Empty;
    /// <summary>
    /// int.TryParse is called with no style or culture, so it uses NumberStyles.Integer and the
    /// current culture. "7;1,000;2.5" therefore gives [7, 0, 0], because neither thousands
    /// separators nor decimal points are accepted.
    /// </summary>
    public List<int> sv_tarValues => string.IsNullOrEmpty(sv_tar) ? [] : sv_tar.Split(';', StringSplitOptions.RemoveEmptyEntries)
                                                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out var result) ? result : 0)
                                                .ToList();
    public string sv_date { get; set; } = string.Empty;
    /// <summary>
    /// DateTime.TryParse runs with the current culture here, so the same stored text can parse
    /// differently, or fail and become DateTime.MinValue, depending on the culture settings where
    /// the code runs.
    /// </summary>
    public List<DateTime> sv_dateValues => string.IsNullOrEmpty(sv_date) ? [] : sv_date.Split(';', StringSplitOptions.RemoveEmptyEntries)
                                                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? DateTime.MinValue : DateTime.TryParse(s, out var result) ? result : DateTime.MinValue)
                                                .ToList();
    public string sv_pts { get; set; } = string.Empty;
    /// <summary>
    /// This uses the same int rules as sv_tarValues. The sv_ lists are parsed independently, and
    /// empty parts are dropped rather than kept as 0, so "1;;2" gives two items while "a;b;c" gives
    /// three. A given index therefore need not refer to the same position across sv_tar, sv_date
    /// and sv_pts.
    /// </summary>
    public List<int> sv_ptsValues => string.IsNullOrEmpty(sv_pts) ? [] : sv_pts.Split(';', StringSplitOptions.RemoveEmptyEntries)
                                                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out var result) ? result : 0)
                                                .ToList();
    public string av_tar { get; set; } = string.Empty;
    /// <summary>
    /// The int rules match sv_tarValues. Every read splits and parses again and allocates a new
    /// list, so hold on to the result when looping or indexing repeatedly.
    /// </summary>
    public List<int> av_tarValues => string.IsNullOrEmpty(av_tar) ? [] : av_tar.Split(';', StringSplitOptions.RemoveEmptyEntries)
                                                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out var result) ? result : 0)
                                                .ToList();
    public string av_date { get; set; } = string.Empty;
    /// <summary>
    /// Dates are parsed with the current culture, as in sv_dateValues, and any failed part becomes
    /// DateTime.MinValue.
    /// </summary>
    public List<DateTime> av_dateValues => string.IsNullOrEmpty(av_date) ? [] : av_date.Split(';', StringSplitOptions.RemoveEmptyEntries)
                                                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? DateTime.MinValue : DateTime.TryParse(s, out var result) ? result : DateTime.MinValue)
                                                .ToList();
    public string av_pts { get; set; } = string.Empty;

    /// <summary>
    /// The int rules match sv_tarValues. As with the sv_ group, the three av_ lists can differ in
    /// length when a stored string contains empty parts.
    /// </summary>
    public List<int> av_ptsValues => string.IsNullOrEmpty(av_pts) ? [] : av_pts.Split(';', StringSplitOptions.RemoveEmptyEntries)
                                                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out var result) ? result : 0)
                                                .ToList();
    public decimal other_acc { get; set; }
    public decimal balance { get; set; }
    public decimal bf_bal { get; set; }
    public decimal last_pay_amt { get; set; }
    /// <summary>
    /// A payment date that was never set reads as DateTime.MinValue, the same value as the other
    /// single-date properties.
    /// </summary>
    public DateTime last_pay_dte { get; set; } = DateTime.MinValue;
    public string last_pay_ref { get; set; } = string.Empty;
    public string free_dtls { get; set; } = string.Empty;
    public int bc_val { get; set; }
    public DateTime bc_date { get; set; } = DateTime.MinValue;
    public int last_tdf { get; set; }
    public int last_thf { get; set; }
    public string full_erf { get; set; } = string.Empty;
    public decimal quota { get; set; }
    public string deed_no { get; set; } = string.Empty;
    public DateTime deed_date { get; set; } = DateTime.MinValue;
    public string prop_ref { get; set; } = string.Empty;
    public decimal sale_price { get; set; }
    public string free_date { get; set; } = string.Empty;
    /// <summary>
    /// The date rules match sv_dateValues. This is the only list-valued date column outside the sv_
    /// and av_ groups.
    /// </summary>
    public List<DateTime> free_dateValues => string.IsNullOrEmpty(free_date) ? [] : free_date.Split(';', StringSplitOptions.RemoveEmptyEntries)
                                                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? DateTime.MinValue : DateTime.TryParse(s, out var result) ? result : DateTime.MinValue)
                                                .ToList();
    public string drawer { get; set; } = string.Empty;
    public string rec_bank { get; set; } = string.Empty;
    public string rec_bcode { get; set; } = string.Empty;
    public decimal grp_amt { get; set; }
    public bool accept_cheq { get; set; }
    public int company { get; set; }
    public DateTime no_cut_date { get; set; } = DateTime.MinValue;
    public DateTime no_att_date { get; set; } = DateTime.MinValue;
    public string prs_grp { get; set; } = string.Empty;
    public string prs_code { get; set; } = string.Empty;
    public string prs_sub { get; set; } = string.Empty;
    public bool bridge_fin { get; set; }
    public string cy_code { get; set; } = string.Empty;
    public int bc_tarif { get; set; }
    public string collecter { get; set; } = string.Empty;
    public string email { get; set; } = string.Empty;
    public bool eMail_acc { get; set; }
    public bool Internet { get; set; }
    public string new_internet { get; set; } = string.Empty;
    public string cell { get; set; } = string.Empty;
    public string ward { get; set; } = string.Empty;
    public DateTime eff_date { get; set; } = DateTime.MinValue;
    public string fax { get; set; } = string.Empty;
    public string sub_ward { get; set; } = string.Empty;
    public int crd_acc { get; set; }
    public string acc_group { get; set; } = string.Empty;
    public string name_ref { get; set; } = string.Empty;
    public string vat_reg_no { get; set; } = string.Empty;
    public bool sms_acc { get; set; }
    public decimal legal_acc { get; set; }
    public string initials { get; set; } = string.Empty;
    public string titles { get; set; } = string.Empty;
    public string meta_name { get; set; } = string.Empty;
    public string surname { get; set; } = string.Empty;
    public DateTime last_dt_date { get; set; } = DateTime.MinValue;
    public int crd_br_code { get; set; }
    public bool sect_title { get; set; }
    public string sect_scheme { get; set; } = string.Empty;
    public string acc_descr { get; set; } = string.Empty;
    public bool vacant { get; set; }
    public string diagram_deed { get; set; } = string.Empty;
    /// <summary>
    /// longitude and lattitude are decimals rather than doubles, so they keep exactly the digits
    /// assigned to them.
    /// </summary>
    public decimal longitude { get; set; }
    public decimal lattitude { get; set; }
    public decimal erf_id { get; set; }
    public decimal unit_id { get; set; }
    /// <summary>
    /// eff_datetime is a separate stored property from eff_date. Setting one does not change the
    /// other.
    /// </summary>
    public DateTime eff_datetime { get; set; } = DateTime.MinValue;

    /// <summary>
    /// The quotes are part of each string. For example, cons_code holds "cons-code" including its
    /// double quotes. Case is kept as written, so eMail_acc maps to "eMail-acc" and Internet to
    /// "Internet". The constants are not listed in the same order as the properties.
    /// </summary>
    public static class Columns
    {
        public const string acc = "\"acc\"";
        public const string st_name = "\"st-name\"";
        public const string st_no = "\"st-no\"";
        public const string sortname = "\"sortname\"";
        public const string name = "\"name\"";
        public const string addr1 = "\"addr1\"";
        public const string addr2 = "\"addr2\"";
        public const string addr3 = "\"addr3\"";
        public const string pcode = "\"pcode\"";
        public const string owner = "\"owner\"";
        public const string lang = "\"lang\"";
        public const string staff = "\"staff\"";
        public const string cons_code = "\"cons-code\"";
        public const string emp_ref_no = "\"emp-ref-no\"";
        public const string m_or_y = "\"m-or-y\"";
        public const string phone = "\"phone\"";
        public const string dept = "\"dept\"";
        public const string employer = "\"employer\"";
        public const string print_acc = "\"print-acc\"";
        public const string no_accts = "\"no-accts\"";
        public const string active = "\"active\"";
        public const string erf_no = "\"erf-no\"";
        public const string old_erf_no = "\"old-erf-no\"";
        public const string rates_tarif = "\"rates-tarif\"";
        public const string area = "\"area\"";
        public const string site = "\"site\"";
        public const string bldg = "\"bldg\"";
        public const string nr_site = "\"nr-site\"";
        public const string nr_bldg = "\"nr-bldg\"";
        public const string zoning = "\"zoning\"";
        public const string usage = "\"usage\"";
        public const string suburb = "\"suburb\"";
        public const string my_next_yr = "\"my-next-yr\"";
        public const string pcnt = "\"pcnt\"";
        public const string block = "\"block\"";
        public const string idno = "\"idno\"";
        public const string old_acc = "\"old-acc\"";
        public const string dr_run = "\"dr-run\"";
        public const string addr_flag = "\"addr-flag\"";
        public const string route = "\"route\"";
        public const string elec_zone = "\"elec-zone\"";
        public const string water_zone = "\"water-zone\"";
        public const string meter_date = "\"meter-date\"";
        public const string lst_met_date = "\"lst-met-date\"";
        public const string sv_tar = "\"sv-tar\"";
        public const string sv_date = "\"sv-date\"";
        public const string sv_pts = "\"sv-pts\"";
        public const string av_tar = "\"av-tar\"";
        public const string av_date = "\"av-date\"";
        public const string av_pts = "\"av-pts\"";
        public const string other_acc = "\"other-acc\"";
        public const string balance = "\"balance\"";
        public const string bf_bal = "\"bf-bal\"";
        public const string last_pay_amt = "\"last-pay-amt\"";
        public const string last_pay_dte = "\"last-pay-dte\"";
        public const string last_pay_ref = "\"last-pay-ref\"";
        public const string free_dtls = "\"free-dtls\"";
        public const string bc_val = "\"bc-val\"";
        public const string bc_date = "\"bc-date\"";
        public const string last_tdf = "\"last-tdf\"";
        public const string last_thf = "\"last-thf\"";
        public const string full_erf = "\"full-erf\"";
        public const string quota = "\"quota\"";
        public const string deed_no = "\"deed-no\"";
        public const string deed_date = "\"deed-date\"";
        public const string prop_ref = "\"prop-ref\"";
        public const string sale_price = "\"sale-price\"";
        public const string free_date = "\"free-date\"";
        public const string drawer = "\"drawer\"";
        public const string rec_bank = "\"rec-bank\"";
        public const string rec_bcode = "\"rec-bcode\"";
        public const string grp_amt = "\"grp-amt\"";
        public const string accept_cheq = "\"accept-cheq\"";
        public const string company = "\"company\"";
        public const string no_cut_date = "\"no-cut-date\"";
        public const string no_att_date = "\"no-att-date\"";
        public const string prs_grp = "\"prs-grp\"";
        public const string prs_code = "\"prs-code\"";
        public const string prs_sub = "\"prs-sub\"";
        public const string bridge_fin = "\"bridge-fin\"";
        public const string cy_code = "\"cy-code\"";
        public const string bc_tarif = "\"bc-tarif\"";
        public const string collecter = "\"collecter\"";
        public const string email = "\"email\"";
        public const string eMail_acc = "\"eMail-acc\"";
        public const string Internet = "\"Internet\"";
        public const string new_internet = "\"new-internet\"";
        public const string cell = "\"cell\"";
        public const string ward = "\"ward\"";
        public const string eff_date = "\"eff-date\"";
        public const string fax = "\"fax\"";
        public const string sub_ward = "\"sub-ward\"";
        public const string crd_acc = "\"crd-acc\"";
        public const string acc_group = "\"acc-group\"";
        public const string name_ref = "\"name-ref\"";
        public const string vat_reg_no = "\"vat-reg-no\"";
        public const string sms_acc = "\"sms-acc\"";
        public const string legal_acc = "\"legal-acc\"";
        public const string initials = "\"initials\"";
        public const string titles = "\"titles\"";
        public const string meta_name = "\"meta-name\"";
        public const string surname = "\"surname\"";
        public const string last_dt_date = "\"last-dt-date\"";
        public const string crd_br_code = "\"crd-br-code\"";
        public const string sect_title = "\"sect-title\"";
        public const string sect_scheme = "\"sect-scheme\"";
        public const string acc_descr = "\"acc-descr\"";
        public const string vacant = "\"vacant\"";
        public const string longitude = "\"longitude\"";
        public const string lattitude = "\"lattitude\"";
        public const string erf_id = "\"erf-id\"";
        public const string unit_id = "\"unit-id\"";
        public const string diagram_deed = "\"diagram-deed\"";
        public const string eff_datetime = "\"eff-datetime\"";
    }

    /// <summary>
    /// These are plain int constants. None of the setters in this class check against them or cut
    /// values to them, and several list columns, including sv_tar, sv_date, av_pts and free_date,
    /// have no entry.
    /// </summary>
    internal static class MaxWidths
    {
        public const int st_name = 50;
        public const int st_no = 10;
        public const int sortname = 28;
        public const int name = 60;
        public const int addr1 = 60;
        public const int addr2 = 50;
        public const int addr3 = 50;
        public const int pcode = 8;
        public const int owner = 2;
        public const int lang = 2;
        public const int emp_ref_no = 32;
        public const int m_or_y = 2;
        public const int phone = 60;
        public const int block = 10;
        public const int idno = 30;
        public const int old_acc = 30;
        public const int addr_flag = 36;
        public const int last_pay_ref = 16;
        /// <summary>
        /// free_dtls has the largest width here, 612, compared with 140 for email and 100 for
        /// surname.
        /// </summary>
        public const int free_dtls = 612;
        public const int full_erf = 100;
        public const int deed_no = 24;
        public const int prop_ref = 20;
        public const int drawer = 30;
        public const int rec_bank = 6;
        public const int rec_bcode = 24;
        public const int prs_grp = 30;
        public const int prs_code = 30;
        public const int prs_sub = 30;
        public const int cy_code = 6;
        public const int collecter = 16;
        public const int email = 140;
        public const int new_internet = 20;
        public const int cell = 30;
        public const int ward = 16;
        public const int fax = 30;
        public const int sub_ward = 16;
        public const int acc_group = 30;
        public const int name_ref = 20;
        public const int vat_reg_no = 30;
        public const int initials = 10;
        public const int titles = 16;
        public const int meta_name = 16;
        public const int surname = 100;
        public const int sect_scheme = 24;
        public const int acc_descr = 100;
        public const int diagram_deed = 24;
        public const int tin = 40;
    }
}
