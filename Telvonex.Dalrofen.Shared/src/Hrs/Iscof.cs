/*
 * Holds one row of the control table as settable properties, with a nested set of quoted
 * column-name constants whose names line up with the property names. Scalar columns are plain
 * auto-properties. The delimited columns are kept as raw strings and read through computed getters
 * that split the text on ';', drop zero-length pieces and convert what remains to int, decimal or
 * DateTime. A whitespace-only, "?" or unparseable piece becomes 0, 0m or DateTime.MinValue instead
 * of throwing, so reading a list does not fail on bad data. Each getter reads only its own raw
 * string and rebuilds its list on every call, so the raw property is the only stored value and
 * setting it before reading is the only order that matters.
 */
using System.Globalization;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Record shape for the system control table. Several settings are stored as semicolon-separated
/// text, and each has a read-only companion property ending in "Values" that turns it into a typed
/// list.
/// </summary>
[TableMetadata("PUB.iscof", "hrs", Description = "Municipal System Control File")]
internal class Iscof
{
    /// <summary>
    /// Source column names, already wrapped in double quotes so they can go straight into migration
    /// SQL. The quotes are needed because the source names contain hyphens, which an unquoted
    /// identifier cannot hold.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// Each constant name matches its property name, so a query can alias the quoted column to
        /// the property and the mapper can bind it by name.
        /// </summary>
        public const string cof_desc = "\"cof-desc\"";
        /// <summary>
        /// The quotes are part of each constant's value, so SQL built from these constants must use
        /// them as they are; wrapping one in quotes again would no longer name the column. For
        /// example, year_end_mm can be selected as "year-end-mm" aliased to year_end_mm, giving a
        /// result column that matches the property below.
        /// </summary>
        public const string year_end_mm = "\"year-end-mm\"";
        public const string lper_end_mm = "\"lper-end-mm\"";
        public const string lper_end_yy = "\"lper-end-yy\"";
        public const string lper_cl_yy = "\"lper-cl-yy\"";
        public const string lper_cl_mm = "\"lper-cl-mm\"";
        public const string est_interf = "\"est-interf\"";
        public const string vc_interf = "\"vc-interf\"";
        public const string upd_no = "\"upd-no\"";
        public const string mun_rt_int = "\"mun-rt-int\"";
        public const string ri_acc = "\"ri-acc\"";
        public const string mun_ew_int = "\"mun-ew-int\"";
        public const string mun_mh_int = "\"mun-mh-int\"";
        public const string isc_history = "\"isc-history\"";
        public const string isc_last_pd = "\"isc-last-pd\"";
        public const string crd_multi_br = "\"crd-multi-br\"";
        public const string crd_gl_iface = "\"crd-gl-iface\"";
        public const string crd_upd_no = "\"crd-upd-no\"";
        public const string crd_history = "\"crd-history\"";
        public const string isc_gl_iface = "\"isc-gl-iface\"";
        public const string ie_sv_offset = "\"ie-sv-offset\"";
        public const string ie_sv_length = "\"ie-sv-length\"";
        public const string crd_cmm_ifce = "\"crd-cmm-ifce\"";
        public const string mun_min_amt = "\"mun-min-amt\"";
        public const string as_sv_offset = "\"as-sv-offset\"";
        public const string as_sv_length = "\"as-sv-length\"";
        public const string mun_take_on = "\"mun-take-on\"";
        public const string acct_format = "\"acct-format\"";
        public const string mun_rt_type = "\"mun-rt-type\"";
        public const string mun_cdv = "\"mun-cdv\"";
        public const string mun_modulus = "\"mun-modulus\"";
        public const string mun_weight = "\"mun-weight\"";
        public const string mun_gl_iface = "\"mun-gl-iface\"";
        public const string mun_fut_rnd = "\"mun-fut-rnd\"";
        public const string mun_mh_audit = "\"mun-mh-audit\"";
        public const string mun_cmf_aud = "\"mun-cmf-aud\"";
        public const string mun_bnk_acc = "\"mun-bnk-acc\"";
        public const string pay_paye = "\"pay-paye\"";
        public const string pay_npay_cd = "\"pay-npay-cd\"";
        public const string pay_pmf_aud = "\"pay-pmf-aud\"";
        public const string pay_nhrs_cd = "\"pay-nhrs-cd\"";
        public const string pay_opay_cd = "\"pay-opay-cd\"";
        public const string pay_opay_rt = "\"pay-opay-rt\"";
        public const string pay_uif_emp = "\"pay-uif-emp\"";
        public const string pay_uif_co = "\"pay-uif-co\"";
        public const string pay_uif_lim = "\"pay-uif-lim\"";
        public const string pay_cur_pd = "\"pay-cur-pd\"";
        public const string pay_cur_date = "\"pay-cur-date\"";
        public const string pay_no_pds = "\"pay-no-pds\"";
        public const string pay_ye_pd = "\"pay-ye-pd\"";
        public const string pay_gl_iface = "\"pay-gl-iface\"";
        public const string pay_gl_acc = "\"pay-gl-acc\"";
        public const string pay_wca_cd = "\"pay-wca-cd\"";
        public const string pay_r50_opt = "\"pay-r50-opt\"";
        public const string pay_site_cd = "\"pay-site-cd\"";
        public const string pay_upay_cd = "\"pay-upay-cd\"";
        public const string pay_ref_cd = "\"pay-ref-cd\"";
        public const string pay_site_mm = "\"pay-site-mm\"";
        public const string pay_site_s = "\"pay-site-s\"";
        public const string pay_site_mw = "\"pay-site-mw\"";
        public const string pay_pri_rebm = "\"pay-pri-rebm\"";
        public const string pay_pri_rebs = "\"pay-pri-rebs\"";
        public const string pay_o60_rebm = "\"pay-o60-rebm\"";
        public const string pay_o60_rebs = "\"pay-o60-rebs\"";
        public const string pay_o65_rebm = "\"pay-o65-rebm\"";
        public const string pay_o65_rebs = "\"pay-o65-rebs\"";
        public const string pay_ins_rebm = "\"pay-ins-rebm\"";
        public const string pay_ins_rebs = "\"pay-ins-rebs\"";
        public const string pay_std_dedm = "\"pay-std-dedm\"";
        public const string pay_std_deds = "\"pay-std-deds\"";
        public const string pay_mw_reb = "\"pay-mw-reb\"";
        public const string pay_chld_reb = "\"pay-chld-reb\"";
        public const string mh_hse_val = "\"mh-hse-val\"";
        /// <summary>
        /// Names without a hyphen, such as addr1 to addr3, pcode and company, are still quoted, so
        /// every constant can be dropped into SQL the same way.
        /// </summary>
        public const string addr1 = "\"addr1\"";
        public const string addr2 = "\"addr2\"";
        public const string addr3 = "\"addr3\"";
        public const string pcode = "\"pcode\"";
        public const string mun_all_arr = "\"mun-all-arr\"";
        public const string mun_resid_cr = "\"mun-resid-cr\"";
        public const string mun_bmf_ord = "\"mun-bmf-ord\"";
        public const string pay_ohrs_cd = "\"pay-ohrs-cd\"";
        public const string pay_pro_ohrs = "\"pay-pro-ohrs\"";
        public const string pay_alloc_ot = "\"pay-alloc-ot\"";
        public const string far_yr_end = "\"far-yr-end\"";
        public const string mun_vat_prov = "\"mun-vat-prov\"";
        public const string mun_vat_cred = "\"mun-vat-cred\"";
        /// <summary>
        /// The constant and the property share this exact spelling, so renaming one without the
        /// other breaks the match between the aliased column and the property.
        /// </summary>
        public const string igl_sa_offse = "\"igl-sa-offse\"";
        public const string mun_mult_bas = "\"mun-mult-bas\"";
        public const string pay_dpay_cd = "\"pay-dpay-cd\"";
        public const string pay_days_sick = "\"pay-days-sick\"";
        public const string pay_days_yl = "\"pay-days-yl\"";
        public const string pay_icf_bonus = "\"pay-icf-bonus\"";
        public const string pay_icf_year = "\"pay-icf-year\"";
        public const string pay_medic = "\"pay-medic\"";
        public const string pay_lpay_cd = "\"pay-lpay-cd\"";
        public const string pay_personnel = "\"pay-personnel\"";
        public const string pay_o65_dedm = "\"pay-o65-dedm\"";
        public const string pay_o65_deds = "\"pay-o65-deds\"";
        public const string pay_chld_ded = "\"pay-chld-ded\"";
        public const string pay_hpay_cd = "\"pay-hpay-cd\"";
        public const string pay_pens_code = "\"pay-pens-code\"";
        public const string pay_med_code = "\"pay-med-code\"";
        public const string pay_house_cd = "\"pay-house-cd\"";
        public const string pay_med_cd_co = "\"pay-med-cd-co\"";
        public const string pay_pens_cd_co = "\"pay-pens-cd-co\"";
        public const string pay_lpay2_cd = "\"pay-lpay2-cd\"";
        public const string pay_adv_budget = "\"pay-adv-budget\"";
        public const string pay_advbud_bal = "\"pay-advbud-bal\"";
        public const string pay_round_tax = "\"pay-round-tax\"";
        public const string pay_me_otime = "\"pay-me-otime\"";
        public const string pay_icf_sal = "\"pay-icf-sal\"";
        /// <summary>
        /// Longer source names follow the same rule as the short ones: each hyphen in the quoted
        /// value becomes an underscore in the constant name.
        /// </summary>
        public const string pay_icf_notax_bonus = "\"pay-icf-notax-bonus\"";
        public const string pay_icf_reloc = "\"pay-icf-reloc\"";
        public const string pay_icf_med_deb = "\"pay-icf-med-deb\"";
        public const string pay_icf_group = "\"pay-icf-group\"";
        public const string pay_icf_prov = "\"pay-icf-prov\"";
        public const string pay_icf_m_spouse = "\"pay-icf-m-spouse\"";
        public const string pay_icf_f_spouse = "\"pay-icf-f-spouse\"";
        public const string pay_icf_home = "\"pay-icf-home\"";
        public const string pay_home_amt = "\"pay-home-amt\"";
        public const string pay_icf_union = "\"pay-icf-union\"";
        public const string pay_icf_indust = "\"pay-icf-indust\"";
        public const string pay_icf_bon_tax = "\"pay-icf-bon-tax\"";
        public const string pay_amt_bon_tax = "\"pay-amt-bon-tax\"";
        public const string pay_icf_medtab = "\"pay-icf-medtab\"";
        public const string pay_amt_union = "\"pay-amt-union\"";
        public const string pay_amt_indust = "\"pay-amt-indust\"";
        public const string q_icf_trav = "\"q-icf-trav\"";
        public const string q_icf_ent = "\"q-icf-ent\"";
        public const string q_icf_veh = "\"q-icf-veh\"";
        public const string q_icf_bond = "\"q-icf-bond\"";
        public const string q_icf_loan = "\"q-icf-loan\"";
        public const string q_icf_hous = "\"q-icf-hous\"";
        public const string q_icf_oth = "\"q-icf-oth\"";
        public const string q_coinage = "\"q-coinage\"";
        public const string major_length = "\"major-length\"";
        public const string minor_length = "\"minor-length\"";
        public const string company = "\"company\"";
    }

    /// <summary>
    /// String properties start as string.Empty, so a fresh instance reads as empty text and not
    /// null unless a caller assigns null through the public setter.
    /// </summary>
    public string cof_desc { get; set; } = string.Empty;
    /// <summary>
    /// Integer month and year columns such as this one are plain numbers. Nothing in this class
    /// checks their range.
    /// </summary>
    public int year_end_mm { get; set; }
    /// <summary>
    /// The month and year of each period are stored in separate int properties, and nothing here
    /// combines them into a date or checks that they belong together.
    /// </summary>
    public int lper_end_mm { get; set; }
    public int lper_end_yy { get; set; }
    public int lper_cl_yy { get; set; }
    public int lper_cl_mm { get; set; }
    /// <summary>
    /// Bool properties default to false, so a flag the mapper never sets reads the same as a stored
    /// false.
    /// </summary>
    public bool est_interf { get; set; }
    public bool vc_interf { get; set; }
    /// <summary>
    /// Counter-like ints default to 0 on a new instance, which cannot be told apart from a stored
    /// zero.
    /// </summary>
    public int upd_no { get; set; }
    /// <summary>
    /// Decimal columns map to decimal so amounts and rates keep their exact value instead of
    /// picking up binary rounding.
    /// </summary>
    public decimal mun_rt_int { get; set; }
    /// <summary>
    /// Decimal properties default to 0m when no value is assigned.
    /// </summary>
    public decimal ri_acc { get; set; }
    public decimal mun_ew_int { get; set; }
    public decimal mun_mh_int { get; set; }
    public bool isc_history { get; set; }
    public int isc_last_pd { get; set; }
    public bool crd_multi_br { get; set; }
    public bool crd_gl_iface { get; set; }
    public int crd_upd_no { get; set; }
    public bool crd_history { get; set; }
    public bool isc_gl_iface { get; set; }
    /// <summary>
    /// Offset and length are separate ints with no checks here, so a negative value or a range past
    /// the end of some text is held as given.
    /// </summary>
    public int ie_sv_offset { get; set; }
    public int ie_sv_length { get; set; }
    public bool crd_cmm_ifce { get; set; }
    public decimal mun_min_amt { get; set; }
    /// <summary>
    /// The same offset and length pairing as ie_sv_offset and ie_sv_length; neither pair is checked
    /// against the other.
    /// </summary>
    public int as_sv_offset { get; set; }
    public int as_sv_length { get; set; }
    public bool mun_take_on { get; set; }
    /// <summary>
    /// acct_format has no Values companion, so a ';' in it is kept as plain text and never split.
    /// </summary>
    public string acct_format { get; set; } = string.Empty;
    public int mun_rt_type { get; set; }
    public bool mun_cdv { get; set; }
    /// <summary>
    /// Nothing in this class compares mun_modulus with the number of entries mun_weightValues
    /// returns.
    /// </summary>
    public int mun_modulus { get; set; }
    /// <summary>
    /// Raw semicolon-separated text from the source. mun_weightValues below reads from it, so this
    /// property must keep its original text.
    /// </summary>
    public string mun_weight { get; set; } = string.Empty;
    /// <summary>
    /// Parses mun_weight into integers. "3;7;?;x;1" gives [3, 7, 0, 0, 1]. A blank, "?" or
    /// unparseable entry becomes 0 and keeps its slot, so positions stay lined up with the source.
    /// </summary>
    public List<int> mun_weightValues
    {
        // A new list is built on every read. Changes to the returned list are never written back
        // to mun_weight.
        get
        {
            // An empty or null source gives an empty list, so callers never get null.
            if (string.IsNullOrEmpty(mun_weight))
                return new List<int>();
            // RemoveEmptyEntries drops zero-length pieces, so ";;" adds no entries and a leading
            // or trailing ';' adds nothing. A piece made only of spaces is not removed here; the
            // Select turns it into 0.
            return mun_weight
                .Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out int val) ? val : 0)
                .ToList();
        }
    }
    public bool mun_gl_iface { get; set; }
    public bool mun_fut_rnd { get; set; }
    public bool mun_mh_audit { get; set; }
    public bool mun_cmf_aud { get; set; }
    public decimal mun_bnk_acc { get; set; }
    public string pay_paye { get; set; } = string.Empty;
    /// <summary>
    /// The raw text behind pay_npay_cdValues. Because the list is recomputed on each read,
    /// assigning a new string here changes what the next read returns.
    /// </summary>
    public string pay_npay_cd { get; set; } = string.Empty;
    /// <summary>
    /// Same parsing rules as mun_weightValues: missing or bad entries become 0 and keep their
    /// position.
    /// </summary>
    public List<int> pay_npay_cdValues
    {
        // Worked case: "12;;?; 5" splits into "12", "?" and " 5", giving [12, 0, 5]. The empty
        // piece between the two semicolons is dropped, so every later value moves one position to
        // the left.
        get
        {
            // A null assigned through the setter also takes this path and yields an empty list.
            if (string.IsNullOrEmpty(pay_npay_cd))
                return new List<int>();
            // int.TryParse uses integer style with the current culture, so "1.5" or "2,000" fails
            // and becomes 0, as does a value too large for int such as "99999999999".
            return pay_npay_cd
                .Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out int val) ? val : 0)
                .ToList();
        }
    }
    public bool pay_pmf_aud { get; set; }
    public string pay_nhrs_cd { get; set; } = string.Empty;
    /// <summary>
    /// Parsed exactly like pay_npay_cdValues, reading only pay_nhrs_cd.
    /// </summary>
    public List<int> pay_nhrs_cdValues
    {
        get
        {
            if (string.IsNullOrEmpty(pay_nhrs_cd))
                return new List<int>();
            // Integer style accepts a leading sign and surrounding spaces, so "-4" reads as -4 and
            // " 7 " reads as 7.
            return pay_nhrs_cd
                .Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out int val) ? val : 0)
                .ToList();
        }
    }
    public string pay_opay_cd { get; set; } = string.Empty;
    /// <summary>
    /// Every read returns a new list object, so two reads are equal in content but never the same
    /// reference.
    /// </summary>
    public List<int> pay_opay_cdValues
    {
        get
        {
            if (string.IsNullOrEmpty(pay_opay_cd))
                return new List<int>();
            // The "?" test compares the whole piece, so " ? " with spaces is not caught by it;
            // int.TryParse then fails on it and it still becomes 0.
            return pay_opay_cd
                .Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out int val) ? val : 0)
                .ToList();
        }
    }
    /// <summary>
    /// Rate text is kept raw; pay_opay_rtValues below turns it into decimals.
    /// </summary>
    public string pay_opay_rt { get; set; } = string.Empty;
    /// <summary>
    /// Decimal form of the same parsing. decimal.TryParse uses the invariant culture, so "1.5" reads
    /// the same whatever the host's culture. A bad entry becomes 0m.
    /// </summary>
    public List<decimal> pay_opay_rtValues
    {
        // Under NumberStyles.Number with the invariant culture, '.' is the decimal point and ','
        // is a thousands separator, so "1.5;1,000" gives [1.5, 1000]. A comma is never read as a
        // decimal point.
        get
        {
            if (string.IsNullOrEmpty(pay_opay_rt))
                return new List<decimal>();
            // NumberStyles.Number allows a sign, spaces, a decimal point and thousands separators
            // but not an exponent or a currency symbol, so "1e3" becomes 0m.
            return pay_opay_rt
                .Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal val) ? val : 0m)
                .ToList();
        }
    }
    /// <summary>
    /// UIF values are single decimal amounts and not delimited lists, so they have no Values
    /// companion.
    /// </summary>
    public decimal pay_uif_emp { get; set; }
    public decimal pay_uif_co { get; set; }
    public int pay_uif_lim { get; set; }
    /// <summary>
    /// Stored as text even though it holds period numbers, because it may carry several values
    /// separated by ';'.
    /// </summary>
    public string pay_cur_pd { get; set; } = string.Empty;
    public List<int> pay_cur_pdValues
    {
        get
        {
            if (string.IsNullOrEmpty(pay_cur_pd))
                return new List<int>();
            // An entry outside the int range fails TryParse and becomes 0, the same as a blank or
            // "?".
            return pay_cur_pd
                .Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out int val) ? val : 0)
                .ToList();
        }
    }
    /// <summary>
    /// The raw date text; it is not parsed until pay_cur_dateValues is read.
    /// </summary>
    public string pay_cur_date { get; set; } = string.Empty;
    /// <summary>
    /// Parses each entry as a date under the current culture. A blank, "?" or unparseable entry
    /// becomes DateTime.MinValue, so callers must treat MinValue as "no date" and not as a real
    /// date.
    /// </summary>
    public List<DateTime> pay_cur_dateValues
    {
        // DateTime.TryParse without a culture follows the host's current culture, so the day and
        // month order of an entry, and whether it parses at all, can differ between machines
        // running this code.
        get
        {
            if (string.IsNullOrEmpty(pay_cur_date))
                return new List<DateTime>();
            // A real date equal to DateTime.MinValue would read the same as a missing one, since
            // that value is the fallback for every bad piece.
            return pay_cur_date
                .Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? DateTime.MinValue : DateTime.TryParse(s, out DateTime val) ? val : DateTime.MinValue)
                .ToList();
        }
    }
    /// <summary>
    /// Stored as delimited text, not as an int like the other count columns, so each position can
    /// hold its own value.
    /// </summary>
    public string pay_no_pds { get; set; } = string.Empty;
    /// <summary>
    /// Same integer parsing as the other period lists, reading only pay_no_pds.
    /// </summary>
    public List<int> pay_no_pdsValues
    {
        get
        {
            if (string.IsNullOrEmpty(pay_no_pds))
                return new List<int>();
            // The number of entries returned counts only non-empty pieces, so ";;" between values
            // shortens the list rather than padding it.
            return pay_no_pds
                .Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out int val) ? val : 0)
                .ToList();
        }
    }
    /// <summary>
    /// Raw text for the year-end period list below.
    /// </summary>
    public string pay_ye_pd { get; set; } = string.Empty;
    public List<int> pay_ye_pdValues
    {
        get
        {
            if (string.IsNullOrEmpty(pay_ye_pd))
                return new List<int>();
            // As in the other int lists, "?" and bad pieces become 0, so a 0 here may not be a
            // stored period.
            return pay_ye_pd
                .Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out int val) ? val : 0)
                .ToList();
        }
    }
    /// <summary>
    /// From here the plain columns are single values with no Values companion.
    /// </summary>
    public bool pay_gl_iface { get; set; }
    public decimal pay_gl_acc { get; set; }
    public int pay_wca_cd { get; set; }
    public bool pay_r50_opt { get; set; }
    /// <summary>
    /// Code columns stored as single ints, unlike the *_cd string columns that carry lists.
    /// </summary>
    public int pay_site_cd { get; set; }
    public int pay_upay_cd { get; set; }
    public int pay_ref_cd { get; set; }
    public decimal pay_site_mm { get; set; }
    public decimal pay_site_s { get; set; }
    public decimal pay_site_mw { get; set; }
    /// <summary>
    /// Rebate and deduction columns are each a single decimal amount.
    /// </summary>
    public decimal pay_pri_rebm { get; set; }
    public decimal pay_pri_rebs { get; set; }
    public decimal pay_o60_rebm { get; set; }
    public decimal pay_o60_rebs { get; set; }
    public decimal pay_o65_rebm { get; set; }
    public decimal pay_o65_rebs { get; set; }
    public decimal pay_ins_rebm { get; set; }
    public decimal pay_ins_rebs { get; set; }
    public decimal pay_std_dedm { get; set; }
    public decimal pay_std_deds { get; set; }
    public decimal pay_mw_reb { get; set; }
    /// <summary>
    /// The raw text behind pay_chld_rebValues. Only that getter reads it, and it is parsed with the
    /// invariant culture.
    /// </summary>
    public string pay_chld_reb { get; set; } = string.Empty;
    /// <summary>
    /// Holds a list of decimal amounts. Entries that are missing or bad read as 0m, so a zero here
    /// does not always mean a real zero amount.
    /// </summary>
    public List<decimal> pay_chld_rebValues
    {
        get
        {
            if (string.IsNullOrEmpty(pay_chld_reb))
                return new List<decimal>();
            // Worked case: "250.00;?;x" gives [250.00, 0, 0]. The second and third entries are
            // both 0m although neither held an amount.
            return pay_chld_reb
                .Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal val) ? val : 0m)
                .ToList();
        }
    }
    /// <summary>
    /// A whole number, so any fraction cannot be held in this property.
    /// </summary>
    public int mh_hse_val { get; set; }
    /// <summary>
    /// The address lines and pcode are free text with no parsing or companion list.
    /// </summary>
    public string addr1 { get; set; } = string.Empty;
    public string addr2 { get; set; } = string.Empty;
    public string addr3 { get; set; } = string.Empty;
    public string pcode { get; set; } = string.Empty;
    public bool mun_all_arr { get; set; }
    public int mun_resid_cr { get; set; }
    /// <summary>
    /// The raw order text; mun_bmf_ordValues below keeps its sequence as written.
    /// </summary>
    public string mun_bmf_ord { get; set; } = string.Empty;
    /// <summary>
    /// Reading this list gives order values in source order. Duplicates are kept and nothing is
    /// sorted.
    /// </summary>
    public List<int> mun_bmf_ordValues
    {
        get
        {
            if (string.IsNullOrEmpty(mun_bmf_ord))
                return new List<int>();
            // "2;;1;2" gives [2, 1, 2]. The empty piece is dropped and the repeated 2 is kept.
            return mun_bmf_ord
                .Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out int val) ? val : 0)
                .ToList();
        }
    }
    /// <summary>
    /// The raw text behind pay_ohrs_cdValues.
    /// </summary>
    public string pay_ohrs_cd { get; set; } = string.Empty;
    public List<int> pay_ohrs_cdValues
    {
        get
        {
            if (string.IsNullOrEmpty(pay_ohrs_cd))
                return new List<int>();
            // Same integer rules as the other *_cd lists: whitespace-only, "?" or unparseable
            // pieces become 0.
            return pay_ohrs_cd
                .Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out int val) ? val : 0)
                .ToList();
        }
    }
    /// <summary>
    /// Plain flags with no list form.
    /// </summary>
    public bool pay_pro_ohrs { get; set; }
    public bool pay_alloc_ot { get; set; }
    /// <summary>
    /// MinValue stands in for "no date" until the mapper fills it in. It is not a real year-end.
    /// </summary>
    public DateTime far_yr_end { get; set; } = DateTime.MinValue;
    /// <summary>
    /// Single VAT amounts held as decimals.
    /// </summary>
    public decimal mun_vat_prov { get; set; }
    public decimal mun_vat_cred { get; set; }
    /// <summary>
    /// A single int whose name matches its constant in Columns exactly.
    /// </summary>
    public int igl_sa_offse { get; set; }
    public bool mun_mult_bas { get; set; }
    public string pay_dpay_cd { get; set; } = string.Empty;
    /// <summary>
    /// Parsed from pay_dpay_cd with the same integer rules as the other code lists.
    /// </summary>
    public List<int> pay_dpay_cdValues
    {
        get
        {
            if (string.IsNullOrEmpty(pay_dpay_cd))
                return new List<int>();
            return pay_dpay_cd
                .Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out int val) ? val : 0)
                .ToList();
        }
    }
    /// <summary>
    /// Day counts are single ints, and nothing here checks them for a negative value.
    /// </summary>
    public int pay_days_sick { get; set; }
    public int pay_days_yl { get; set; }
    public int pay_icf_bonus { get; set; }
    public int pay_icf_year { get; set; }
    public decimal pay_medic { get; set; }
    public string pay_lpay_cd { get; set; } = string.Empty;
    /// <summary>
    /// The list comes only from pay_lpay_cd. pay_lpay2_cd below has its own separate list.
    /// </summary>
    public List<int> pay_lpay_cdValues
    {
        get
        {
            if (string.IsNullOrEmpty(pay_lpay_cd))
                return new List<int>();
            return pay_lpay_cd
                .Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out int val) ? val : 0)
                .ToList();
        }
    }
    public bool pay_personnel { get; set; }
    public decimal pay_o65_dedm { get; set; }
    public decimal pay_o65_deds { get; set; }
    /// <summary>
    /// Raw text for the child deduction amounts, parsed like pay_chld_reb into decimals.
    /// </summary>
    public string pay_chld_ded { get; set; } = string.Empty;
    public List<decimal> pay_chld_dedValues
    {
        get
        {
            if (string.IsNullOrEmpty(pay_chld_ded))
                return new List<decimal>();
            // The invariant culture keeps "1.25" as one and a quarter on any host, while "1,25"
            // reads as 125 because the comma is a thousands separator.
            return pay_chld_ded
                .Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal val) ? val : 0m)
                .ToList();
        }
    }
    public string pay_hpay_cd { get; set; } = string.Empty;
    /// <summary>
    /// Reads pay_hpay_cd with the same integer rules.
    /// </summary>
    public List<int> pay_hpay_cdValues
    {
        get
        {
            if (string.IsNullOrEmpty(pay_hpay_cd))
                return new List<int>();
            return pay_hpay_cd
                .Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out int val) ? val : 0)
                .ToList();
        }
    }
    /// <summary>
    /// These code columns hold one int each and have no Values companion.
    /// </summary>
    public int pay_pens_code { get; set; }
    public int pay_med_code { get; set; }
    public int pay_house_cd { get; set; }
    public int pay_med_cd_co { get; set; }
    public int pay_pens_cd_co { get; set; }
    public string pay_lpay2_cd { get; set; } = string.Empty;
    /// <summary>
    /// Independent of pay_lpay_cdValues, since each getter reads only its own raw string.
    /// </summary>
    public List<int> pay_lpay2_cdValues
    {
        get
        {
            if (string.IsNullOrEmpty(pay_lpay2_cd))
                return new List<int>();
            // Out-of-range or non-numeric pieces become 0 here too.
            return pay_lpay2_cd
                .Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out int val) ? val : 0)
                .ToList();
        }
    }
    /// <summary>
    /// Budget amount and balance are separate decimals, and nothing here relates one to the other.
    /// </summary>
    public decimal pay_adv_budget { get; set; }
    public decimal pay_advbud_bal { get; set; }
    public bool pay_round_tax { get; set; }
    public bool pay_me_otime { get; set; }
    /// <summary>
    /// The pay_icf_* columns are single ints, except pay_home_amt and the pay_amt_* columns, which
    /// are decimals.
    /// </summary>
    public int pay_icf_sal { get; set; }
    public int pay_icf_notax_bonus { get; set; }
    public int pay_icf_reloc { get; set; }
    public int pay_icf_med_deb { get; set; }
    public int pay_icf_group { get; set; }
    public int pay_icf_prov { get; set; }
    public int pay_icf_m_spouse { get; set; }
    public int pay_icf_f_spouse { get; set; }
    public int pay_icf_home { get; set; }
    public decimal pay_home_amt { get; set; }
    public int pay_icf_union { get; set; }
    public int pay_icf_indust { get; set; }
    public int pay_icf_bon_tax { get; set; }
    public decimal pay_amt_bon_tax { get; set; }
    public int pay_icf_medtab { get; set; }
    public decimal pay_amt_union { get; set; }
    public decimal pay_amt_indust { get; set; }
    /// <summary>
    /// The q_icf_* columns are single ints with no parsing.
    /// </summary>
    public int q_icf_trav { get; set; }
    public int q_icf_ent { get; set; }
    public int q_icf_veh { get; set; }
    public int q_icf_bond { get; set; }
    public int q_icf_loan { get; set; }
    public int q_icf_hous { get; set; }
    public int q_icf_oth { get; set; }
    /// <summary>
    /// Raw text for q_coinageValues, the last of the delimited columns.
    /// </summary>
    public string q_coinage { get; set; } = string.Empty;
    /// <summary>
    /// Decimal list parsed the same way. An all-blank source such as ";;" gives an empty list, not
    /// a list of zeros.
    /// </summary>
    public List<decimal> q_coinageValues
    {
        get
        {
            if (string.IsNullOrEmpty(q_coinage))
                return new List<decimal>();
            // " ;?" gives [0, 0]. A space-only piece survives RemoveEmptyEntries and then becomes
            // 0m, unlike an empty piece, which is dropped.
            return q_coinage
                .Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal val) ? val : 0m)
                .ToList();
        }
    }
    /// <summary>
    /// major_length and minor_length are plain ints, and this class does not check them against
    /// acct_format.
    /// </summary>
    public int major_length { get; set; }
    public int minor_length { get; set; }
    /// <summary>
    /// company is the last column and maps to its unhyphenated quoted constant.
    /// </summary>
    public int company { get; set; }
}
