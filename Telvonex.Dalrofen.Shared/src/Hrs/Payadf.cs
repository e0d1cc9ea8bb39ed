using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Holds one address row, tied to an employee through emp-code and to an address type through type.
/// </summary>
[TableMetadata("PUB.payadf", "hrs", Description = "Address file")]
internal class Payadf
{
    /// <summary>
    /// Type type
    /// Payadf/type/type
    /// </summary>
    public int type { get; set; }

    /// <summary>
    /// Addr 1 address1
    /// Payadf/address1/addr1
    /// </summary>
    public string addr1 { get; set; } = string.Empty;

    /// <summary>
    /// Addr 2 address2
    /// Payadf/address2/addr2
    /// </summary>
    public string addr2 { get; set; } = string.Empty;

    /// <summary>
    /// Addr 3 address3
    /// Payadf/address3/addr3
    /// </summary>
    public string addr3 { get; set; } = string.Empty;

    /// <summary>
    /// Addr 4 address4
    /// Payadf/address4/addr4
    /// </summary>
    public string addr4 { get; set; } = string.Empty;

    /// <summary>
    /// Pcode postalCode
    /// Payadf/postalCode/pcode
    /// </summary>
    public string pcode { get; set; } = string.Empty;

    /// <summary>
    /// Addr id addressId
    /// Payadf/addressId/addr-id
    /// </summary>
    public int addr_id { get; set; }

    /// <summary>
    /// From date effectiveDate
    /// Payadf/effectiveDate/from-date
    /// </summary>
    public DateTime from_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// To date endDate
    /// Payadf/endDate/to-date
    /// </summary>
    public DateTime to_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Emp code employeeCode
    /// Payadf/empcode/emp-code
    /// </summary>
    public int emp_code { get; set; }

    /// <summary>
    /// Base type refType
    /// Payadf/type/base-type
    /// </summary>
    public string base_type { get; set; } = string.Empty;

    /// <summary>
    /// Addr default default
    /// Payadf/default/addr-default
    /// </summary>
    public bool addr_default { get; set; }

    /// <summary>
    /// Dep code dependent relationship
    /// Payadf/relationship/dep-code
    /// </summary>
    public int dep_code { get; set; }
    /// <summary>
    /// Quoted names; addr4 is listed out of order here, but each constant is used by name, so the
    /// order does not matter.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// Type is an int.
        /// </summary>
        public const string type = "\"type\"";
        public const string addr1 = "\"addr1\"";
        public const string addr2 = "\"addr2\"";
        public const string addr3 = "\"addr3\"";
        /// <summary>
        /// The postal code is a string.
        /// </summary>
        public const string pcode = "\"pcode\"";
        /// <summary>
        /// Addr-id is an int identifier.
        /// </summary>
        public const string addr_id = "\"addr-id\"";
        /// <summary>
        /// An unset from-date stays DateTime.MinValue.
        /// </summary>
        public const string from_date = "\"from-date\"";
        /// <summary>
        /// An unset to-date also stays DateTime.MinValue rather than null, so an open-ended address
        /// cannot be told from one with an actual minimum date.
        /// </summary>
        public const string to_date = "\"to-date\"";
        /// <summary>
        /// The fourth address line.
        /// </summary>
        public const string addr4 = "\"addr4\"";
        /// <summary>
        /// Emp-code is an int.
        /// </summary>
        public const string emp_code = "\"emp-code\"";
        /// <summary>
        /// Base-type is a string.
        /// </summary>
        public const string base_type = "\"base-type\"";
        /// <summary>
        /// Addr-default is a bool.
        /// </summary>
        public const string addr_default = "\"addr-default\"";
        /// <summary>
        /// Dep-code is an int.
        /// </summary>
        public const string dep_code = "\"dep-code\"";
    }
}
