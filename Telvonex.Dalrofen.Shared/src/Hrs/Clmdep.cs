/*
 * Holds one dependant record from PUB.clmdep, linked to a member's emp_code. It carries dep_code,
 * dep_type and seq alongside personal details, contact and address lines, and pension and income
 * amounts. It also has flags for living with and being supported by the member. Strings start as
 * string.Empty and the three dates as DateTime.MinValue, so a freshly built instance holds no
 * nulls. The nested Columns class maps each property to its quoted, hyphenated column name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.clmdep", "hrs", Description = "Members Claims Dependants")]
internal class Clmdep
{
    public string id_no { get; set; } = string.Empty;
    public string surname { get; set; } = string.Empty;
    public string first_names { get; set; } = string.Empty;
    public int emp_code { get; set; }
    public string dep_code { get; set; } = string.Empty;
    public string dep_type { get; set; } = string.Empty;
    /// <summary>
    /// Unset dates read as DateTime.MinValue, which compares earlier than every other DateTime. For
    /// example, date_to &lt; DateTime.Today is true for a date_to that was never set.
    /// </summary>
    public DateTime date_from { get; set; } = DateTime.MinValue;
    public DateTime date_to { get; set; } = DateTime.MinValue;
    public string inits { get; set; } = string.Empty;
    public string clm_title { get; set; } = string.Empty;
    public DateTime birth_date { get; set; } = DateTime.MinValue;
    public string disable_code { get; set; } = string.Empty;
    public string pens_no { get; set; } = string.Empty;
    /// <summary>
    /// pens_amt and month_income are decimal, so money values keep their cents exactly.
    /// </summary>
    public decimal pens_amt { get; set; }
    public decimal month_income { get; set; }
    /// <summary>
    /// This string has the same shape as Clmapt.code and Clmmmf.nearest_airport_code; the class
    /// itself does not check that the code exists.
    /// </summary>
    public string nearest_airport_code { get; set; } = string.Empty;
    public bool live_with_member { get; set; }
    public bool support_by_mem { get; set; }
    public string mstatus { get; set; } = string.Empty;
    public string voucher_cat { get; set; } = string.Empty;
    public string tel { get; set; } = string.Empty;
    public string addr1 { get; set; } = string.Empty;
    public string addr2 { get; set; } = string.Empty;
    public string addr3 { get; set; } = string.Empty;
    public string pcode { get; set; } = string.Empty;
    public int seq { get; set; }
    public string cell { get; set; } = string.Empty;
    public string fax { get; set; } = string.Empty;

    /// <summary>
    /// Property names use underscores where column names use hyphens; for example, first_names maps
    /// to the quoted "first-names".
    /// </summary>
    internal static class Columns
    {
        public const string id_no = "\"id-no\"";
        public const string surname = "\"surname\"";
        public const string first_names = "\"first-names\"";
        public const string emp_code = "\"emp-code\"";
        public const string dep_code = "\"dep-code\"";
        public const string dep_type = "\"dep-type\"";
        public const string date_from = "\"date-from\"";
        public const string date_to = "\"date-to\"";
        public const string inits = "\"inits\"";
        public const string clm_title = "\"clm-title\"";
        public const string birth_date = "\"birth-date\"";
        public const string disable_code = "\"disable-code\"";
        public const string pens_no = "\"pens-no\"";
        public const string pens_amt = "\"pens-amt\"";
        public const string month_income = "\"month-income\"";
        public const string nearest_airport_code = "\"nearest-airport-code\"";
        public const string live_with_member = "\"live-with-member\"";
        public const string support_by_mem = "\"support-by-mem\"";
        public const string mstatus = "\"mstatus\"";
        public const string voucher_cat = "\"voucher-cat\"";
        public const string tel = "\"tel\"";
        public const string addr1 = "\"addr1\"";
        public const string addr2 = "\"addr2\"";
        public const string addr3 = "\"addr3\"";
        public const string pcode = "\"pcode\"";
        public const string seq = "\"seq\"";
        public const string cell = "\"cell\"";
        public const string fax = "\"fax\"";
    }
}
