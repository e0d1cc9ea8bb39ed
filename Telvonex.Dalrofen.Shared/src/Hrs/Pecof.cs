/*
 * Holds a record of PUB.pecof: field lengths, rebate and deduction amounts, payment codes, flags,
 * ledger accounts, registration numbers and contact details. Columns that store several values
 * keep them as one semicolon-separated string. Each of these strings has a matching ...Values
 * property that parses it on every read with the same rules: null or empty gives an empty list,
 * empty entries between separators are dropped, and whitespace, "?" or unparsable entries become 0
 * or DateTime.MinValue. Each read builds a new list, so editing that list never changes the stored
 * string; to change the data, assign the string property.
 */
using System.Globalization;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.pecof", "hrs", Description = "HR Parameter File")]
internal class Pecof
{
    /// <summary>
    /// major_length and minor_length are plain ints, and nothing in this class uses them to cut or
    /// check any string.
    /// </summary>
    public int major_length { get; set; }

    public int minor_length { get; set; }

    public decimal f_spouse { get; set; }
    
    public decimal m_spouse { get; set; }
    
    /// <summary>
    /// Total salary non-tax items & not in registered policy
    /// </summary>
    public decimal adv_budget { get; set; }
    
    /// <summary>
    /// Advanced purchase budget balance
    /// </summary>
    public decimal advbud_bal { get; set; }
    
    public bool alloc_ot { get; set; }
    
    public decimal amt_bon_tax { get; set; }
    
    public decimal amt_indust { get; set; }
    
    public decimal amt_union { get; set; }
    
    /// <summary>
    /// Semicolon-separated decimal amounts; read them through chld_dedValues rather than parsing
    /// this text again.
    /// </summary>
    public string chld_ded { get; set; } = string.Empty;

    /// <summary>
    /// Parses with NumberStyles.Number and the invariant culture, so a dot is always the decimal
    /// point and commas are thousands separators: "1,500.50;?; ;x" gives [1500.50, 0, 0, 0]. An
    /// entry made only of whitespace survives RemoveEmptyEntries and then becomes 0. A truly empty
    /// entry, such as the middle of "5;;7", is dropped instead, giving [5, 7] with no placeholder.
    /// </summary>
    public List<decimal> chld_dedValues =>
        string.IsNullOrEmpty(chld_ded) 
            ? new List<decimal>()
            : chld_ded.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m).ToList();
    
    public string chld_reb { get; set; } = string.Empty;

    /// <summary>
    /// Uses the same parsing as chld_dedValues. Because both lists drop empty entries, they can
    /// have different lengths even when the stored strings have the same number of separators, so
    /// compare Count before pairing them by index.
    /// </summary>
    public List<decimal> chld_rebValues =>
        string.IsNullOrEmpty(chld_reb) 
            ? new List<decimal>()
            : chld_reb.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m).ToList();
    
    /// <summary>
    /// yyyy/mm/dd format, one for each payroll period.
    /// </summary>
    public string cur_date { get; set; } = string.Empty;

    /// <summary>
    /// yyyy/mm/dd format, one for each payroll period.
    /// </summary>
    public List<DateTime> cur_dateValues =>
        string.IsNullOrEmpty(cur_date) 
            ? new List<DateTime>()
            : cur_date.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? DateTime.MinValue : DateTime.TryParse(s, out var val) ? val : DateTime.MinValue).ToList();

    /// <summary>
    /// Current payroll period, one for each payroll period.
    /// </summary>
    public string cur_pd { get; set; } = string.Empty;

    /// <summary>
    /// Current payroll period, one for each payroll period.
    /// </summary>
    public List<int> cur_pdValues =>
        string.IsNullOrEmpty(cur_pd) 
            ? new List<int>()
            : cur_pd.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out var val) ? val : 0).ToList();

    /// <summary>
    /// days_sick and days_yl are ints, so a fractional value cannot be stored in either.
    /// </summary>
    public int days_sick { get; set; }

    public int days_yl { get; set; }
    
    /// <summary>
    /// Semicolon-separated integer payment codes, parsed on read by dpay_cdValues.
    /// </summary>
    public string dpay_cd { get; set; } = string.Empty;

    /// <summary>
    /// Integer entries go through int.TryParse with no culture argument, so they follow the current
    /// culture and allow surrounding spaces and a leading sign: "12; 7;-3;4.0;?" gives [12, 7, -3,
    /// 0, 0], because "4.0" is not a valid integer. A number beyond the int range also fails
    /// TryParse and reads as 0.
    /// </summary>
    public List<int> dpay_cdValues =>
        string.IsNullOrEmpty(dpay_cd) 
            ? new List<int>()
            : dpay_cd.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out var val) ? val : 0).ToList();
    
    /// <summary>
    /// 14301.200 Long Service
    /// </summary>
    public decimal gl_acc { get; set; }
    
    public bool gl_iface { get; set; }
    
    public decimal home_amt { get; set; }
    
    /// <summary>
    /// Max number of housing allowance claimable
    /// </summary>
    public int house_cd { get; set; }

    /// <summary>
    /// List of items to be added to basic pay during hrs_month_adjust.
    /// </summary>
    public string hpay_cd { get; set; } = string.Empty;

    /// <summary>
    /// List of items to be added to basic pay during hrs_month_adjust.
    /// </summary>
    public List<int> hpay_cdValues =>
        string.IsNullOrEmpty(hpay_cd) 
            ? new List<int>()
            : hpay_cd.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out var val) ? val : 0).ToList();
    
    /// <summary>
    /// Payment code for the income protection tax bonus.
    /// </summary>
    public int icf_bon_tax { get; set; }
    
    /// <summary>
    /// Payment code for the income protection bonus.
    /// </summary>
    public int icf_bonus { get; set; }
    
    /// <summary>
    /// Payment code for the income protection fixed spouse.
    /// </summary>
    public int icf_f_spouse { get; set; }
    
    /// <summary>
    /// Payment code for the income protection group and life.
    /// </summary>
    public int icf_group { get; set; }
    
    /// <summary>
    /// Payment code for the income protection housing.
    /// </summary>
    public int icf_home { get; set; }
    
    /// <summary>
    /// Payment code for the income protection industry.
    /// </summary>
    public int icf_indust { get; set; }
    
    /// <summary>
    /// Payment code for the income protection medical spouse.
    /// </summary>
    public int icf_m_spouse { get; set; }
    
    /// <summary>
    /// Payment code for the income protection medical debt.
    /// </summary>
    public int icf_med_deb { get; set; }
    
    /// <summary>
    /// Payment code for the income protection medical aid.
    /// </summary>
    public int icf_medtab { get; set; }
    
    /// <summary>
    /// Payment code for the income protection tax free bonus.
    /// </summary>
    public int icf_notax_bonus { get; set; }
    
    /// <summary>
    /// Payment code for the income protection provident fund.
    /// </summary>
    public int icf_prov { get; set; }
    
    /// <summary>
    /// Payment code for the income protection relocation.
    /// </summary>
    public int icf_reloc { get; set; }
    
    /// <summary>
    /// Payment code for the income protection salary.
    /// </summary>
    public int icf_sal { get; set; }
    
    /// <summary>
    /// Payment code for the income protection union.
    /// </summary>
    public int icf_union { get; set; }
    
    /// <summary>
    /// Payment code for the income protection travel allowance.
    /// </summary>
    public int icf_year { get; set; }
    
    /// <summary>
    /// These icf_ fields each hold one integer code with no parsed list; their column constants sit
    /// near the end of Columns rather than beside the earlier icf_ names.
    /// </summary>
    public int icf_bond { get; set; }
    
    public int icf_ent { get; set; }
    
    public int icf_hous { get; set; }
    
    public int icf_loan { get; set; }
    
    public int icf_oth { get; set; }
    
    public int icf_trav { get; set; }
    
    public int icf_veh { get; set; }
    
    public decimal ins_rebm { get; set; }
    
    public decimal ins_rebs { get; set; }
    
    /// <summary>
    /// lpay_cd and lpay2_cd are separate semicolon lists, each with its own parsed view, and
    /// nothing here joins them.
    /// </summary>
    public string lpay_cd { get; set; } = string.Empty;

    /// <summary>
    /// Builds a new list and reparses the string on every read, so code that reads lpay_cdValues
    /// inside a loop repeats the work each time; keep the result in a local when looping.
    /// </summary>
    public List<int> lpay_cdValues =>
        string.IsNullOrEmpty(lpay_cd) 
            ? new List<int>()
            : lpay_cd.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out var val) ? val : 0).ToList();
    
    public string lpay2_cd { get; set; } = string.Empty;

    /// <summary>
    /// Follows the same integer rules as dpay_cdValues. A "?" entry becomes 0, so a 0 in the result
    /// can stand for a stored zero, a "?", a blank or an unreadable entry alike.
    /// </summary>
    public List<int> lpay2_cdValues =>
        string.IsNullOrEmpty(lpay2_cd) 
            ? new List<int>()
            : lpay2_cd.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out var val) ? val : 0).ToList();
    
    public bool me_otime { get; set; }
    
    public int med_cd_co { get; set; }
    
    public int med_code { get; set; }
    
    public decimal medic { get; set; }
    
    public decimal mw_reb { get; set; }
    
    public string nhrs_cd { get; set; } = string.Empty;

    /// <summary>
    /// Parses like the other integer lists: "3;;5" yields [3, 5], with no entry for the empty slot.
    /// </summary>
    public List<int> nhrs_cdValues =>
        string.IsNullOrEmpty(nhrs_cd) 
            ? new List<int>()
            : nhrs_cd.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out var val) ? val : 0).ToList();
    
    public string no_pds { get; set; } = string.Empty;

    /// <summary>
    /// Each entry must be a whole number; an entry written as "12.0" fails int.TryParse and reads
    /// as 0 rather than 12.
    /// </summary>
    public List<int> no_pdsValues =>
        string.IsNullOrEmpty(no_pds) 
            ? new List<int>()
            : no_pds.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out var val) ? val : 0).ToList();
    
    public string npay_cd { get; set; } = string.Empty;

    /// <summary>
    /// When npay_cd is null or empty, the IsNullOrEmpty check returns an empty list before Split is
    /// reached, so no exception is thrown.
    /// </summary>
    public List<int> npay_cdValues =>
        string.IsNullOrEmpty(npay_cd) 
            ? new List<int>()
            : npay_cd.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out var val) ? val : 0).ToList();
    
    public decimal o60_rebm { get; set; }
    
    public decimal o60_rebs { get; set; }
    
    public decimal o65_dedm { get; set; }
    
    public decimal o65_deds { get; set; }
    
    public decimal o65_rebm { get; set; }
    
    public decimal o65_rebs { get; set; }
    
    public string ohrs_cd { get; set; } = string.Empty;

    /// <summary>
    /// Built like nhrs_cdValues. The ohrs and nhrs strings are parsed independently, and no check
    /// keeps their counts equal.
    /// </summary>
    public List<int> ohrs_cdValues =>
        string.IsNullOrEmpty(ohrs_cd) 
            ? new List<int>()
            : ohrs_cd.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out var val) ? val : 0).ToList();
    
    public string opay_cd { get; set; } = string.Empty;

    /// <summary>
    /// Shares a name stem with opay_rt, but the two strings are parsed independently: "1;2;3" here
    /// with "0.5;;2" in opay_rt gives three codes and only two rates, [0.5, 2].
    /// </summary>
    public List<int> opay_cdValues =>
        string.IsNullOrEmpty(opay_cd) 
            ? new List<int>()
            : opay_cd.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out var val) ? val : 0).ToList();
    
    public string opay_rt { get; set; } = string.Empty;

    /// <summary>
    /// Decimal list read with the invariant culture, so "1.5" is one and a half under any current
    /// culture, while "1,5" treats the comma as a thousands separator and gives 15.
    /// </summary>
    public List<decimal> opay_rtValues =>
        string.IsNullOrEmpty(opay_rt) 
            ? new List<decimal>()
            : opay_rt.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m).ToList();
    
    /// <summary>
    /// paye is a single string with no parsed list, unlike the semicolon columns around it.
    /// </summary>
    public string paye { get; set; } = string.Empty;
    
    public int pens_cd_co { get; set; }
    
    public int pens_code { get; set; }
    
    public bool personnel { get; set; }
    
    public bool pmf_aud { get; set; }
    
    public decimal pri_rebm { get; set; }
    
    public decimal pri_rebs { get; set; }
    
    public bool pro_ohrs { get; set; }
    
    public bool r50_opt { get; set; }
    
    public int ref_cd { get; set; }
    
    public bool round_tax { get; set; }
    
    public int site_cd { get; set; }
    
    public decimal site_mm { get; set; }
    
    public decimal site_mw { get; set; }
    
    public decimal site_s { get; set; }
    
    public decimal std_dedm { get; set; }
    
    public decimal std_deds { get; set; }
    
    public decimal uif_co { get; set; }
    
    public decimal uif_emp { get; set; }
    
    /// <summary>
    /// uif_lim is an int while uif_co and uif_emp are decimals, so only a whole-number limit fits
    /// here.
    /// </summary>
    public int uif_lim { get; set; }
    
    public int upay_cd { get; set; }
    
    public int wca_cd { get; set; }
    
    public string ye_pd { get; set; } = string.Empty;

    /// <summary>
    /// Integer list. An entry with spaces on both sides, such as " 6 ", is accepted by int.TryParse
    /// and gives 6, but an entry of a lone space gives 0.
    /// </summary>
    public List<int> ye_pdValues =>
        string.IsNullOrEmpty(ye_pd) 
            ? new List<int>()
            : ye_pd.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out var val) ? val : 0).ToList();

    /// <summary>
    /// Semicolon-separated decimal amounts, read through coinageValues.
    /// </summary>
    public string coinage { get; set; } = string.Empty;

    /// <summary>
    /// Values are parsed with the invariant culture's decimal separator, so "0.5" reads as 0.5
    /// under any culture.
    /// </summary>
    public List<decimal> coinageValues =>
        string.IsNullOrEmpty(coinage) 
            ? new List<decimal>()
            : coinage.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m).ToList();

    public string cof_desc { get; set; } = string.Empty;
    
    /// <summary>
    /// The address and contact strings default to string.Empty, so an unset value reads as ""
    /// rather than null.
    /// </summary>
    public string addr1 { get; set; } = string.Empty;
    
    public string addr2 { get; set; } = string.Empty;
    
    public string addr3 { get; set; } = string.Empty;
    
    public string pcode { get; set; } = string.Empty;
    
    public int icf_backpay { get; set; }
    
    public decimal gl_acc_f { get; set; }
    
    public decimal gl_acc_w { get; set; }
    
    public string tel_claim_type { get; set; } = string.Empty;
    
    public int tel_item_code { get; set; }
    
    public int company { get; set; }
    
    public string sdl_ref_no { get; set; } = string.Empty;
    
    public string uif_ref_no { get; set; } = string.Empty;
    
    public int trade_class { get; set; }
    
    public string unit_no { get; set; } = string.Empty;
    
    public string complex { get; set; } = string.Empty;
    
    public string email { get; set; } = string.Empty;
    
    public string tel { get; set; } = string.Empty;
    
    public string contact { get; set; } = string.Empty;
    
    public string street_no { get; set; } = string.Empty;

    /// <summary>
    /// Each constant is named like its property and holds the PUB.pecof column name, with hyphens,
    /// wrapped in double quotes, because SQL only allows a hyphen inside a quoted identifier. Each
    /// list-valued column appears once, as its string column; the parsed ...Values properties have
    /// no constants.
    /// </summary>
    internal static class Columns
    {
        public const string major_length = "\"major-length\"";
        public const string minor_length = "\"minor-length\"";
        public const string f_spouse = "\"f-spouse\"";
        public const string m_spouse = "\"m-spouse\"";
        public const string adv_budget = "\"adv-budget\"";
        public const string advbud_bal = "\"advbud-bal\"";
        public const string alloc_ot = "\"alloc-ot\"";
        public const string amt_bon_tax = "\"amt-bon-tax\"";
        public const string amt_indust = "\"amt-indust\"";
        public const string amt_union = "\"amt-union\"";
        public const string chld_ded = "\"chld-ded\"";
        public const string chld_reb = "\"chld-reb\"";
        public const string cur_date = "\"cur-date\"";
        public const string cur_pd = "\"cur-pd\"";
        public const string days_sick = "\"days-sick\"";
        public const string days_yl = "\"days-yl\"";
        public const string dpay_cd = "\"dpay-cd\"";
        public const string gl_acc = "\"gl-acc\"";
        public const string gl_iface = "\"gl-iface\"";
        public const string home_amt = "\"home-amt\"";
        public const string house_cd = "\"house-cd\"";
        public const string hpay_cd = "\"hpay-cd\"";
        public const string icf_bon_tax = "\"icf-bon-tax\"";
        public const string icf_bonus = "\"icf-bonus\"";
        public const string icf_f_spouse = "\"icf-f-spouse\"";
        public const string icf_group = "\"icf-group\"";
        public const string icf_home = "\"icf-home\"";
        public const string icf_indust = "\"icf-indust\"";
        public const string icf_m_spouse = "\"icf-m-spouse\"";
        public const string icf_med_deb = "\"icf-med-deb\"";
        public const string icf_medtab = "\"icf-medtab\"";
        public const string icf_notax_bonus = "\"icf-notax-bonus\"";
        public const string icf_prov = "\"icf-prov\"";
        public const string icf_reloc = "\"icf-reloc\"";
        public const string icf_sal = "\"icf-sal\"";
        public const string icf_union = "\"icf-union\"";
        public const string icf_year = "\"icf-year\"";
        public const string ins_rebm = "\"ins-rebm\"";
        public const string ins_rebs = "\"ins-rebs\"";
        public const string lpay_cd = "\"lpay-cd\"";
        public const string lpay2_cd = "\"lpay2-cd\"";
        public const string me_otime = "\"me-otime\"";
        public const string med_cd_co = "\"med-cd-co\"";
        public const string med_code = "\"med-code\"";
        public const string medic = "\"medic\"";
        public const string mw_reb = "\"mw-reb\"";
        public const string nhrs_cd = "\"nhrs-cd\"";
        public const string no_pds = "\"no-pds\"";
        public const string npay_cd = "\"npay-cd\"";
        public const string o60_rebm = "\"o60-rebm\"";
        public const string o60_rebs = "\"o60-rebs\"";
        public const string o65_dedm = "\"o65-dedm\"";
        public const string o65_deds = "\"o65-deds\"";
        public const string o65_rebm = "\"o65-rebm\"";
        public const string o65_rebs = "\"o65-rebs\"";
        public const string ohrs_cd = "\"ohrs-cd\"";
        public const string opay_cd = "\"opay-cd\"";
        public const string opay_rt = "\"opay-rt\"";
        public const string paye = "\"paye\"";
        public const string pens_cd_co = "\"pens-cd-co\"";
        public const string pens_code = "\"pens-code\"";
        public const string personnel = "\"personnel\"";
        public const string pmf_aud = "\"pmf-aud\"";
        public const string pri_rebm = "\"pri-rebm\"";
        public const string pri_rebs = "\"pri-rebs\"";
        public const string pro_ohrs = "\"pro-ohrs\"";
        public const string r50_opt = "\"r50-opt\"";
        public const string ref_cd = "\"ref-cd\"";
        public const string round_tax = "\"round-tax\"";
        public const string site_cd = "\"site-cd\"";
        public const string site_mm = "\"site-mm\"";
        public const string site_mw = "\"site-mw\"";
        public const string site_s = "\"site-s\"";
        public const string std_dedm = "\"std-dedm\"";
        public const string std_deds = "\"std-deds\"";
        public const string uif_co = "\"uif-co\"";
        public const string uif_emp = "\"uif-emp\"";
        public const string uif_lim = "\"uif-lim\"";
        public const string upay_cd = "\"upay-cd\"";
        public const string wca_cd = "\"wca-cd\"";
        public const string ye_pd = "\"ye-pd\"";
        public const string coinage = "\"coinage\"";
        public const string icf_bond = "\"icf-bond\"";
        public const string icf_ent = "\"icf-ent\"";
        public const string icf_hous = "\"icf-hous\"";
        public const string icf_loan = "\"icf-loan\"";
        public const string icf_oth = "\"icf-oth\"";
        public const string icf_trav = "\"icf-trav\"";
        public const string icf_veh = "\"icf-veh\"";
        public const string cof_desc = "\"cof-desc\"";
        public const string addr1 = "\"addr1\"";
        public const string addr2 = "\"addr2\"";
        public const string addr3 = "\"addr3\"";
        public const string pcode = "\"pcode\"";
        public const string icf_backpay = "\"icf-backpay\"";
        public const string gl_acc_f = "\"gl-acc-f\"";
        public const string gl_acc_w = "\"gl-acc-w\"";
        public const string tel_claim_type = "\"tel-claim-type\"";
        public const string tel_item_code = "\"tel-item-code\"";
        public const string company = "\"company\"";
        public const string sdl_ref_no = "\"sdl-ref-no\"";
        public const string uif_ref_no = "\"uif-ref-no\"";
        public const string trade_class = "\"trade-class\"";
        public const string unit_no = "\"unit-no\"";
        public const string complex = "\"complex\"";
        public const string email = "\"email\"";
        public const string tel = "\"tel\"";
        public const string contact = "\"contact\"";
        public const string street_no = "\"street-no\"";
    }
}
