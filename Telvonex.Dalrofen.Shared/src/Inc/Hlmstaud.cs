/*
 * Holds one row of the PUB.hlmstaud audit table as a plain set of properties, with a nested
 * Columns class that gives the quoted database column name for each property. The class has no
 * behaviour of its own. Each property is meant to pair with the Columns constant of the same name.
 * Text fields start as empty strings and dates as DateTime.MinValue, so a newly built instance has
 * no null members and every field already holds a usable value.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
/// The first argument names the table with its PUB schema prefix and the second files it under inc,
/// the same group every entity in this folder uses; Description repeats the table's own text.
/// </summary>
[TableMetadata("PUB.hlmstaud", "inc", Description = "Audit file. (Keeps track of renewals audit history)")]
internal class Hlmstaud
{
    /// <summary>
    /// Defaults to 0, so an instance whose number was never assigned cannot be told apart from one
    /// holding a stored zero.
    /// </summary>
    public int app_no { get; set; }
    public string appl_name { get; set; } = string.Empty;
    public string spouse_name { get; set; } = string.Empty;
    public string phone { get; set; } = string.Empty;
    public string appl_cell { get; set; } = string.Empty;
    public string sp_phone { get; set; } = string.Empty;
    public string sp_cell { get; set; } = string.Empty;
    /// <summary>
    /// Dates start at DateTime.MinValue rather than null, so a check for a missing date has to
    /// compare against DateTime.MinValue; the same holds for sp_dob, marriage_date, app_date and
    /// renew_date.
    /// </summary>
    public DateTime appl_dob { get; set; } = DateTime.MinValue;
    public DateTime sp_dob { get; set; } = DateTime.MinValue;
    /// <summary>
    /// Income and amount figures are decimal, which keeps exact cents with no binary rounding, and
    /// default to 0.
    /// </summary>
    public decimal appl_income { get; set; }
    public decimal sp_income { get; set; }
    public string marriage_cert_no { get; set; } = string.Empty;
    public DateTime marriage_date { get; set; } = DateTime.MinValue;
    public string appl_occupation { get; set; } = string.Empty;
    public string sp_occupation { get; set; } = string.Empty;
    public string bus_addr { get; set; } = string.Empty;
    /// <summary>
    /// no_of_dep and years are plain ints defaulting to 0; nothing in this class limits their
    /// range.
    /// </summary>
    public int no_of_dep { get; set; }
    public int years { get; set; }
    public string nature { get; set; } = string.Empty;
    public string other_stands { get; set; } = string.Empty;
    public decimal amount { get; set; }
    public string other_info { get; set; } = string.Empty;
    public string ref_name { get; set; } = string.Empty;
    public string ref_phone { get; set; } = string.Empty;
    public string relation { get; set; } = string.Empty;
    public string app_addr1 { get; set; } = string.Empty;
    public string app_addr2 { get; set; } = string.Empty;
    public string app_addr3 { get; set; } = string.Empty;
    public string app_pcode { get; set; } = string.Empty;
    public string res_addr1 { get; set; } = string.Empty;
    public string res_addr2 { get; set; } = string.Empty;
    public string res_addr3 { get; set; } = string.Empty;
    public string ref_addr1 { get; set; } = string.Empty;
    public string ref_addr2 { get; set; } = string.Empty;
    public string ref_addr3 { get; set; } = string.Empty;
    public string pcod { get; set; } = string.Empty;
    public decimal acc { get; set; }
    /// <summary>
    /// staff is a bool, but active and allocated below are strings, so those two hold text values
    /// rather than true or false.
    /// </summary>
    public bool staff { get; set; }
    public string email { get; set; } = string.Empty;
    public int cons_code { get; set; }
    public string allocated { get; set; } = string.Empty;
    public string active { get; set; } = string.Empty;
    public string code { get; set; } = string.Empty;
    public string appl_id { get; set; } = string.Empty;
    public string spouse_id { get; set; } = string.Empty;
    public string mstatus { get; set; } = string.Empty;
    public string gender { get; set; } = string.Empty;
    public DateTime app_date { get; set; } = DateTime.MinValue;
    /// <summary>
    /// With renew_by, this records the renewal that the audit row is stamped with; until assigned
    /// they read as DateTime.MinValue and an empty string.
    /// </summary>
    public DateTime renew_date { get; set; } = DateTime.MinValue;
    public string renew_by { get; set; } = string.Empty;

    /// <summary>
    /// Each constant holds the column name wrapped in double quotes and hyphenated where the
    /// property uses underscores, so app_no maps to "app-no". The quotes are part of the value,
    /// which lets the constant go straight into SQL text as a quoted identifier, and a name
    /// containing a hyphen needs that. If a property is renamed, its constant must keep the
    /// database spelling.
    /// </summary>
    internal static class Columns
    {
        public const string app_no = @"""app-no""";
        public const string appl_name = @"""appl-name""";
        public const string spouse_name = @"""spouse-name""";
        public const string phone = @"""phone""";
        public const string appl_cell = @"""appl-cell""";
        public const string sp_phone = @"""sp-phone""";
        public const string sp_cell = @"""sp-cell""";
        public const string appl_dob = @"""appl-dob""";
        public const string sp_dob = @"""sp-dob""";
        public const string appl_income = @"""appl-income""";
        public const string sp_income = @"""sp-income""";
        public const string marriage_cert_no = @"""marriage-cert-no""";
        public const string marriage_date = @"""marriage-date""";
        public const string appl_occupation = @"""appl-occupation""";
        public const string sp_occupation = @"""sp-occupation""";
        public const string bus_addr = @"""bus-addr""";
        public const string no_of_dep = @"""no-of-dep""";
        public const string years = @"""years""";
        public const string nature = @"""nature""";
        public const string other_stands = @"""other-stands""";
        public const string amount = @"""amount""";
        public const string other_info = @"""other-info""";
        public const string ref_name = @"""ref-name""";
        public const string ref_phone = @"""ref-phone""";
        public const string relation = @"""relation""";
        public const string app_addr1 = @"""app-addr1""";
        public const string app_addr2 = @"""app-addr2""";
        public const string app_addr3 = @"""app-addr3""";
        public const string app_pcode = @"""app-pcode""";
        public const string res_addr1 = @"""res-addr1""";
        public const string res_addr2 = @"""res-addr2""";
        public const string res_addr3 = @"""res-addr3""";
        public const string ref_addr1 = @"""ref-addr1""";
        public const string ref_addr2 = @"""ref-addr2""";
        public const string ref_addr3 = @"""ref-addr3""";
        public const string pcod = @"""pcod""";
        public const string acc = @"""acc""";
        public const string staff = @"""staff""";
        public const string email = @"""email""";
        public const string cons_code = @"""cons-code""";
        public const string allocated = @"""allocated""";
        public const string active = @"""active""";
        public const string code = @"""code""";
        public const string appl_id = @"""appl-id""";
        public const string spouse_id = @"""spouse-id""";
        public const string mstatus = @"""mstatus""";
        public const string gender = @"""gender""";
        public const string app_date = @"""app-date""";
        public const string renew_date = @"""renew-date""";
        public const string renew_by = @"""renew-by""";
    }
}
