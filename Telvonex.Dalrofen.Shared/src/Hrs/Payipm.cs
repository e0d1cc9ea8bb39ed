/*
 * Maps one row of PUB.payipm in the hrs group to a flat property bag. It carries year and system
 * codes, an employee code, and personal, address, tax, contact and bank details. Strings start as
 * string.Empty, dates as DateTime.MinValue and numbers as zero until set, so no property is null
 * on a new instance. The nested Columns class lists each property's quoted, hyphenated column
 * identifier, though in a different order from the properties.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.payipm", "hrs", Description = "payipm. (Employee masterfile for IRP5)")]
internal class Payipm
{
    /// <summary>
    /// irp_year and assess_year are separate int columns; nothing in the class derives one from the
    /// other.
    /// </summary>
    public int irp_year { get; set; }
    public string po_sys { get; set; } = string.Empty;
    public int emp_code { get; set; }
    public string pay_freq { get; set; } = string.Empty;
    public string grad_nr { get; set; } = string.Empty;
    public int leave_ind { get; set; }
    public string surname { get; set; } = string.Empty;
    public string first_names { get; set; } = string.Empty;
    public string inits { get; set; } = string.Empty;
    /// <summary>
    /// addr1 to addr3 with pcode and po_addr1 to po_addr3 with po_code are two independent sets of
    /// address columns.
    /// </summary>
    public string addr1 { get; set; } = string.Empty;
    public string addr2 { get; set; } = string.Empty;
    public string addr3 { get; set; } = string.Empty;
    public string pcode { get; set; } = string.Empty;
    /// <summary>
    /// start_date, leave_date, birth_date and eff_date are non-nullable, so a date never set reads
    /// DateTime.MinValue rather than null.
    /// </summary>
    public DateTime start_date { get; set; }
    public DateTime leave_date { get; set; }
    public DateTime birth_date { get; set; }
    public int start_pd { get; set; }
    public string id_no { get; set; } = string.Empty;
    public string em_passport { get; set; } = string.Empty;
    public string tax_no { get; set; } = string.Empty;
    public bool site_flag { get; set; }
    public bool irp_flag { get; set; }
    public string tax_method { get; set; } = string.Empty;
    public decimal tax_amt { get; set; }
    public decimal tax_amt_xtra { get; set; }
    /// <summary>
    /// directive, directive1 and directive2 are three distinct string columns, each with its own
    /// identifier in Columns.
    /// </summary>
    public string directive { get; set; } = string.Empty;
    /// <summary>
    /// irp_no is an int while irp_no_ext is a separate string column.
    /// </summary>
    public int irp_no { get; set; }
    public DateTime eff_date { get; set; }
    public bool excl_date_test { get; set; }
    public int assess_year { get; set; }
    public string irp_no_ext { get; set; } = string.Empty;
    public string cert_type { get; set; } = string.Empty;
    public string email { get; set; } = string.Empty;
    public string tel { get; set; } = string.Empty;
    public string bus_tel { get; set; } = string.Empty;
    /// <summary>
    /// Cell keeps its capital letter here and in its column constant. Quoted identifiers are
    /// case-sensitive in standard SQL, so lowercasing the constant would name a different column.
    /// </summary>
    public string Cell { get; set; } = string.Empty;
    public string fax { get; set; } = string.Empty;
    public int bank_code { get; set; }
    public string bank_acc { get; set; } = string.Empty;
    public string acc_type { get; set; } = string.Empty;
    public string acc_holder { get; set; } = string.Empty;
    public int acc_relation { get; set; }
    public string nature { get; set; } = string.Empty;
    public string directive1 { get; set; } = string.Empty;
    public string directive2 { get; set; } = string.Empty;
    public string po_addr1 { get; set; } = string.Empty;
    public string po_addr2 { get; set; } = string.Empty;
    public string po_addr3 { get; set; } = string.Empty;
    public string po_code { get; set; } = string.Empty;
    public string pp_issue { get; set; } = string.Empty;
    /// <summary>
    /// pay_pds and pay_pds_worked are decimal, so fractional period counts are kept exactly.
    /// </summary>
    public decimal pay_pds { get; set; }
    public decimal pay_pds_worked { get; set; }
    public string unit_no { get; set; } = string.Empty;
    public string complex { get; set; } = string.Empty;
    public string street_no { get; set; } = string.Empty;

    /// <summary>
    /// pay_pds and pay_pds_worked come last here, after street_no, while the properties list them
    /// before unit_no. Nothing in the class ties the two orders together.
    /// </summary>
    internal static class Columns
    {
        public const string irp_year = "\"irp-year\"";
        public const string po_sys = "\"po-sys\"";
        public const string emp_code = "\"emp-code\"";
        public const string pay_freq = "\"pay-freq\"";
        public const string grad_nr = "\"grad-nr\"";
        public const string leave_ind = "\"leave-ind\"";
        public const string surname = "\"surname\"";
        public const string first_names = "\"first-names\"";
        public const string inits = "\"inits\"";
        public const string addr1 = "\"addr1\"";
        public const string addr2 = "\"addr2\"";
        public const string addr3 = "\"addr3\"";
        public const string pcode = "\"pcode\"";
        public const string start_date = "\"start-date\"";
        public const string leave_date = "\"leave-date\"";
        public const string birth_date = "\"birth-date\"";
        public const string start_pd = "\"start-pd\"";
        public const string id_no = "\"id-no\"";
        public const string em_passport = "\"em-passport\"";
        public const string tax_no = "\"tax-no\"";
        public const string site_flag = "\"site-flag\"";
        public const string irp_flag = "\"irp-flag\"";
        public const string tax_method = "\"tax-method\"";
        public const string tax_amt = "\"tax-amt\"";
        public const string tax_amt_xtra = "\"tax-amt-xtra\"";
        public const string directive = "\"directive\"";
        public const string irp_no = "\"irp-no\"";
        public const string eff_date = "\"eff-date\"";
        public const string excl_date_test = "\"excl-date-test\"";
        public const string assess_year = "\"assess-year\"";
        public const string irp_no_ext = "\"irp-no-ext\"";
        public const string cert_type = "\"cert-type\"";
        public const string email = "\"email\"";
        public const string tel = "\"tel\"";
        public const string bus_tel = "\"bus-tel\"";
        public const string Cell = "\"Cell\"";
        public const string fax = "\"fax\"";
        public const string bank_code = "\"bank-code\"";
        public const string bank_acc = "\"bank-acc\"";
        public const string acc_type = "\"acc-type\"";
        public const string acc_holder = "\"acc-holder\"";
        public const string acc_relation = "\"acc-relation\"";
        public const string nature = "\"nature\"";
        public const string directive1 = "\"directive1\"";
        public const string directive2 = "\"directive2\"";
        public const string po_addr1 = "\"po-addr1\"";
        public const string po_addr2 = "\"po-addr2\"";
        public const string po_addr3 = "\"po-addr3\"";
        public const string po_code = "\"po-code\"";
        public const string pp_issue = "\"pp-issue\"";
        public const string unit_no = "\"unit-no\"";
        public const string complex = "\"complex\"";
        public const string street_no = "\"street-no\"";
        public const string pay_pds = "\"pay-pds\"";
        public const string pay_pds_worked = "\"pay-pds-worked\"";
    }

}
