using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Holds bank and branch details, keyed by an int code.
/// </summary>
[TableMetadata("PUB.paybnk", "hrs", Description = "Payroll Bank File")]
internal class Paybnk
{
    /// <summary>
    /// Code code
    /// Paybnk/code/code
    /// </summary>
    public int code { get; set; }

    /// <summary>
    /// Bank commission bankCommission
    /// Paybnk/bankCommission/bnk-commis
    /// </summary>
    public decimal bnk_commis { get; set; }

    /// <summary>
    /// Descrip description
    /// Paybnk/description/descrip
    /// </summary>
    public string descrip { get; set; } = string.Empty;

    /// <summary>
    /// Brn branch
    /// Paybnk/branch/brn
    /// </summary>
    public string brn { get; set; } = string.Empty;

    /// <summary>
    /// Addr address
    /// Paybnk/address/addr
    /// </summary>
    public string addr { get; set; } = string.Empty;

    /// <summary>
    /// Brn name branchName
    /// Paybnk/branchName/brn-name
    /// </summary>
    public string brn_name { get; set; } = string.Empty;

    /// <summary>
    /// Add street address line 1
    /// Paybnk/addLine1/add-street
    /// </summary>
    public string add_street { get; set; } = string.Empty;

    /// <summary>
    /// Add street2 address line 2
    /// Paybnk/addLine2/add-street2
    /// </summary>
    public string add_street2 { get; set; } = string.Empty;

    /// <summary>
    /// Add po 1 address line 3
    /// Paybnk/addLine3/add-po1
    /// </summary>
    public string add_po1 { get; set; } = string.Empty;

    /// <summary>
    /// Add po 2 address line 4
    /// Paybnk/addLine4/add-po2
    /// </summary>
    public string add_po2 { get; set; } = string.Empty;

    /// <summary>
    /// Pcode postalCode
    /// Paybnk/postalCode/pcode
    /// </summary>
    public string pcode { get; set; } = string.Empty;

    /// <summary>
    /// Tel telephone
    /// Paybnk/telephone/tel
    /// </summary>
    public string tel { get; set; } = string.Empty;

    /// <summary>
    /// Dialcode dialCode
    /// Paybnk/dialCode/dialcode
    /// </summary>
    public string dialcode { get; set; } = string.Empty;

    /// <summary>
    /// Fax faxNumber
    /// Paybnk/faxNumber/fax
    /// </summary>
    public string fax { get; set; } = string.Empty;

    /// <summary>
    /// T a transferAccount?
    /// Paybnk/transferAccount/t-a
    /// </summary>
    public string t_a { get; set; } = string.Empty;

    /// <summary>
    /// Telex telexNumber
    /// Paybnk/telexNumber/telex
    /// </summary>
    public string telex { get; set; } = string.Empty;
    /// <summary>
    /// Quoted names; the constants appear in a different order from the properties, which is
    /// harmless since each is used by name.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// Code is an int.
        /// </summary>
        public const string code = "\"code\"";
        /// <summary>
        /// The description is a string.
        /// </summary>
        public const string descrip = "\"descrip\"";
        /// <summary>
        /// Branch is a string.
        /// </summary>
        public const string brn = "\"brn\"";
        /// <summary>
        /// Addr is a separate column from the four add- lines.
        /// </summary>
        public const string addr = "\"addr\"";
        /// <summary>
        /// Branch name is a string.
        /// </summary>
        public const string brn_name = "\"brn-name\"";
        /// <summary>
        /// Bank commission is a decimal.
        /// </summary>
        public const string bnk_commis = "\"bnk-commis\"";
        /// <summary>
        /// Street line 1.
        /// </summary>
        public const string add_street = "\"add-street\"";
        /// <summary>
        /// Street line 2.
        /// </summary>
        public const string add_street2 = "\"add-street2\"";
        /// <summary>
        /// PO line 1.
        /// </summary>
        public const string add_po1 = "\"add-po1\"";
        /// <summary>
        /// PO line 2.
        /// </summary>
        public const string add_po2 = "\"add-po2\"";
        /// <summary>
        /// The postal code is a string.
        /// </summary>
        public const string pcode = "\"pcode\"";
        /// <summary>
        /// The phone number is a string.
        /// </summary>
        public const string tel = "\"tel\"";
        /// <summary>
        /// The dial code is a string.
        /// </summary>
        public const string dialcode = "\"dialcode\"";
        /// <summary>
        /// The fax number is a string.
        /// </summary>
        public const string fax = "\"fax\"";
        /// <summary>
        /// T-a is a string.
        /// </summary>
        public const string t_a = "\"t-a\"";
        /// <summary>
        /// Telex is a string.
        /// </summary>
        public const string telex = "\"telex\"";
    }
}
