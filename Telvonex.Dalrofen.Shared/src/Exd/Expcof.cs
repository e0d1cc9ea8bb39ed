/*
 * Holds one row of the PUB.expcof table as typed properties, plus a nested Columns class that
 * gives the SQL column name for each property. The class has no logic of its own. Every property
 * starts at a neutral value (0, false, string.Empty or DateTime.MinValue), so a new instance never
 * holds null. Callers fill it from the table or write it back to the table, pairing each property
 * with the constant of the same name in Columns. There are 39 properties and 39 constants.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    /// Passes the table name "PUB.expcof", a second argument "exd" (the same in every class in this
    /// folder) and a Description to TableMetadataAttribute. What is done with these values is
    /// decided by that attribute's consumers, not here.
    /// </summary>
    [TableMetadata("PUB.expcof", "exd", Description = "Expenditure General Parameters File. (Control File)")]
    internal class Expcof
    {
        /// <summary>
        /// An instance that was never loaded reads far_yr_end as DateTime.MinValue, not null. A
        /// test for "no date" must compare with DateTime.MinValue.
        /// </summary>
        public DateTime far_yr_end { get; set; } = DateTime.MinValue;
        public string muncde { get; set; } = string.Empty;
        public int year_end_mm { get; set; } = 0;
        public int lper_end_mm { get; set; } = 0;
        public int lper_end_yy { get; set; } = 0;
        public int lper_cl_yy { get; set; } = 0;
        public int lper_cl_mm { get; set; } = 0;
        public bool est_interf { get; set; } = false;
        public bool vc_interf { get; set; } = false;
        public int gl_upd_no { get; set; } = 0;
        /// <summary>
        /// ri_acc, crd_vat_prov and crd_vat_cred are the only decimal properties in this class;
        /// every other number is int. Comparing one of these with an int field widens the int
        /// implicitly, but going the other way needs an explicit cast, which drops any fraction.
        /// </summary>
        public decimal ri_acc { get; set; } = 0;
        public bool isc_history { get; set; } = false;
        public int isc_last_pd { get; set; } = 0;
        public bool crd_multi_br { get; set; } = false;
        public bool crd_gl_iface { get; set; } = false;
        public int crd_upd_no { get; set; } = 0;
        public bool crd_history { get; set; } = false;
        public bool isc_gl_iface { get; set; } = false;
        /// <summary>
        /// ie_sv, as_sv and br each come as an int offset/length pair. igl_sa_offse has no matching
        /// length property, so code written for the pairs cannot be reused for it unchanged.
        /// </summary>
        public int ie_sv_offset { get; set; } = 0;
        public int ie_sv_length { get; set; } = 0;
        public bool crd_cmm_ifce { get; set; } = false;
        public int as_sv_offset { get; set; } = 0;
        public int as_sv_length { get; set; } = 0;
        public int igl_sa_offse { get; set; } = 0;
        public bool crd_csh_ifce { get; set; } = false;
        public decimal crd_vat_prov { get; set; } = 0;
        public decimal crd_vat_cred { get; set; } = 0;
        public bool s_or_m { get; set; } = false;
        public bool crd_isc_ifce { get; set; } = false;
        public bool crd_vc_ifce { get; set; } = false;
        public bool isc_a_n { get; set; } = false;
        public bool cmm_prt { get; set; } = false;
        public int company { get; set; } = 0;
        public int br_length { get; set; } = 0;
        public int br_offset { get; set; } = 0;
        public bool csh_gl_online { get; set; } = false;
        public bool isc_gl_online { get; set; } = false;
        public bool far_gl_online { get; set; } = false;
        public bool vc_gl_online { get; set; } = false;
        /// <summary>
        /// Each constant is its property's name with underscores turned into hyphens and wrapped in
        /// double quotes. For example, lper_end_mm becomes the text "lper-end-mm" including the
        /// quotes, ready to drop into SQL as a quoted identifier; unquoted, the hyphen would parse
        /// as a minus sign. The constants are not in property order (far_yr_end and muncde come
        /// near the end), so match them by name, never by position.
        /// </summary>
        internal static class Columns
        {
            public const string year_end_mm = "\"year-end-mm\"";
            public const string lper_end_mm = "\"lper-end-mm\"";
            public const string lper_end_yy = "\"lper-end-yy\"";
            public const string lper_cl_yy = "\"lper-cl-yy\"";
            public const string lper_cl_mm = "\"lper-cl-mm\"";
            public const string est_interf = "\"est-interf\"";
            public const string vc_interf = "\"vc-interf\"";
            public const string gl_upd_no = "\"gl-upd-no\"";
            public const string ri_acc = "\"ri-acc\"";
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
            public const string as_sv_offset = "\"as-sv-offset\"";
            public const string as_sv_length = "\"as-sv-length\"";
            public const string far_yr_end = "\"far-yr-end\"";
            public const string igl_sa_offse = "\"igl-sa-offse\"";
            public const string crd_csh_ifce = "\"crd-csh-ifce\"";
            public const string crd_vat_prov = "\"crd-vat-prov\"";
            public const string crd_vat_cred = "\"crd-vat-cred\"";
            public const string s_or_m = "\"s-or-m\"";
            public const string crd_isc_ifce = "\"crd-isc-ifce\"";
            public const string crd_vc_ifce = "\"crd-vc-ifce\"";
            public const string isc_a_n = "\"isc-a-n\"";
            public const string cmm_prt = "\"cmm-prt\"";
            public const string company = "\"company\"";
            public const string br_length = "\"br-length\"";
            public const string br_offset = "\"br-offset\"";
            public const string csh_gl_online = "\"csh-gl-online\"";
            public const string isc_gl_online = "\"isc-gl-online\"";
            public const string far_gl_online = "\"far-gl-online\"";
            public const string vc_gl_online = "\"vc-gl-online\"";
            public const string muncde = "\"muncde\"";
        }
    }
}
