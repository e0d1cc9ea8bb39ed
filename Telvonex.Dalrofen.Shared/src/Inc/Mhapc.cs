/*
 * Represents one applicant contact row from PUB.mhapc, with name, identity, phone, address and
 * relation fields and an appl_num that ties it to an application number. Columns gives the quoted,
 * hyphenated database name of each property. Text starts empty and dates start at
 * DateTime.MinValue, so no member starts null.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

[TableMetadata("PUB.mhapc", "inc", Description = "Applicant Contacts")]
internal class Mhapc
{
    public string name { get; set; } = string.Empty;
    /// <summary>
    /// gender is a bool here, so only two states can be held, and false is also what a new instance
    /// starts with.
    /// </summary>
    public bool gender { get; set; }
    public string idno { get; set; } = string.Empty;
    public DateTime dob { get; set; } = DateTime.MinValue;
    public string ph_tel { get; set; } = string.Empty;
    public string ph_fax { get; set; } = string.Empty;
    public string ph_cell { get; set; } = string.Empty;
    public string email { get; set; } = string.Empty;
    public string res_addr1 { get; set; } = string.Empty;
    public string res_addr2 { get; set; } = string.Empty;
    public string res_addr3 { get; set; } = string.Empty;
    public string res_pcode { get; set; } = string.Empty;
    public string contact_type { get; set; } = string.Empty;
    /// <summary>
    /// appl_num is an int, the same type as appl_num in Mhapf and Mhasv, so the value compares
    /// directly with theirs.
    /// </summary>
    public int appl_num { get; set; }
    /// <summary>
    /// The stamp is stored as two columns, a date here and a separate int time_stamp; an unset row
    /// reads as DateTime.MinValue and 0.
    /// </summary>
    public DateTime date_stamp { get; set; } = DateTime.MinValue;
    public int time_stamp { get; set; }
    public bool active_flag { get; set; }
    public string titles { get; set; } = string.Empty;
    public string initials { get; set; } = string.Empty;
    public string surname { get; set; } = string.Empty;
    public string relation { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string name = @"""name""";
        public const string gender = @"""gender""";
        public const string idno = @"""idno""";
        public const string dob = @"""dob""";
        public const string ph_tel = @"""ph-tel""";
        public const string ph_fax = @"""ph-fax""";
        public const string ph_cell = @"""ph-cell""";
        public const string email = @"""email""";
        public const string res_addr1 = @"""res-addr1""";
        public const string res_addr2 = @"""res-addr2""";
        public const string res_addr3 = @"""res-addr3""";
        public const string res_pcode = @"""res-pcode""";
        public const string contact_type = @"""contact-type""";
        public const string appl_num = @"""appl-num""";
        public const string date_stamp = @"""date-stamp""";
        public const string time_stamp = @"""time-stamp""";
        public const string active_flag = @"""active-flag""";
        public const string titles = @"""titles""";
        public const string initials = @"""initials""";
        public const string surname = @"""surname""";
        public const string relation = @"""relation""";
    }
}
