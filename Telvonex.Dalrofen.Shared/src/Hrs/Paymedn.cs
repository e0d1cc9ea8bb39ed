/*
 * Maps the PUB.paymedn table: a medn_grp string and description, four int fields for employee and
 * employer m_aid and arrears, two decimal standard amounts, the flags advance and type_dependant,
 * and the ints med_aid_co and employee_only.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Collections.Immutable;
using System.Runtime;
using System.Text.Json.Serialization;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Paymedn. (Medical Aid names and income codes)
/// </summary>
[TableMetadata("PUB.paymedn", "hrs", Description = "Paymedn. (Medical Aid names and income codes)")]
internal class Paymedn
{
    public string medn_grp { get; set; } = string.Empty;

    /// <summary>
    /// Named description in lower case, unlike Paymad's Description; the column is "description".
    /// </summary>
    public string description { get; set; } = string.Empty;

    public int employee_m_aid { get; set; }

    public int employer_m_aid { get; set; }

    public int employee_arrears { get; set; }

    public int employer_arrears { get; set; }

    /// <summary>
    /// The two standard amounts list employer before employee, the reverse of the int fields above.
    /// </summary>
    public decimal employer_std_amt { get; set; }

    public decimal employee_std_amt { get; set; }

    public bool advance { get; set; }

    public bool type_dependant { get; set; }

    public int med_aid_co { get; set; }

    /// <summary>
    /// employee_only is an int, not a bool, so it can hold values other than 0 and 1.
    /// </summary>
    public int employee_only { get; set; }

    internal static class Columns
    {
        public const string medn_grp = "\"medn-grp\"";

        public const string description = "\"description\"";

        public const string employee_m_aid = "\"employee-m-aid\"";

        public const string employer_m_aid = "\"employer-m-aid\"";

        public const string employee_arrears = "\"employee-arrears\"";

        public const string employer_arrears = "\"employer-arrears\"";

        public const string employer_std_amt = "\"employer-std-amt\"";

        public const string employee_std_amt = "\"employee-std-amt\"";

        public const string advance = "\"advance\"";

        public const string type_dependant = "\"type-dependant\"";

        public const string med_aid_co = "\"med-aid-co\"";

        public const string employee_only = "\"employee-only\"";
    }
}
