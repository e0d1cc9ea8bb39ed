/*
 * Maps one row of the PUB.cemmst table to a flat object of text, date, integer and decimal fields.
 * The nested Columns class gives the stored column name for each property. The cem_code and
 * grave_id fields share their names and int types with fields in Cempmf. und_code does the same
 * with Cemund, and job_no with Wfl_Job.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
/// Cemetry Master
/// </summary>
[TableMetadata("PUB.cemmst", "inc", Description = "Cemetry Master")]
internal class Cemmst
{
    public string idno { get; set; } = string.Empty;

    public string name { get; set; } = string.Empty;

    public string addr1 { get; set; } = string.Empty;

    public string addr2 { get; set; } = string.Empty;

    public string addr3 { get; set; } = string.Empty;

    public string pcode { get; set; } = string.Empty;

    /// <summary>
    /// n_addr1 through n_pcode form a second address block beside addr1 to pcode. Each is stored
    /// under a hyphenated column such as "n-addr1".
    /// </summary>
    public string n_addr1 { get; set; } = string.Empty;

    public string n_addr2 { get; set; } = string.Empty;

    public string n_addr3 { get; set; } = string.Empty;

    public string n_pcode { get; set; } = string.Empty;

    public string national { get; set; } = string.Empty;

    public string sex { get; set; } = string.Empty;

    /// <summary>
    /// dod, dof, eff_date, dob and rec_date all default to DateTime.MinValue, so a row built
    /// without a value holds that value rather than null.
    /// </summary>
    public System.DateTime dod { get; set; } = System.DateTime.MinValue;

    public System.DateTime dof { get; set; } = System.DateTime.MinValue;

    public string grave_no { get; set; } = string.Empty;

    public string casket { get; set; } = string.Empty;

    public System.DateTime eff_date { get; set; } = System.DateTime.MinValue;

    public string pass_code { get; set; } = string.Empty;

    public int und_code { get; set; }

    public string tof { get; set; } = string.Empty;

    public string comments { get; set; } = string.Empty;

    /// <summary>
    /// age is a stored integer kept apart from dob, and nothing in this class derives one from the
    /// other.
    /// </summary>
    public int age { get; set; }

    public string email { get; set; } = string.Empty;

    public string cell { get; set; } = string.Empty;

    public int grave_id { get; set; }

    public int cem_code { get; set; }

    public int job_no { get; set; }

    public string burial_order { get; set; } = string.Empty;

    public string surname { get; set; } = string.Empty;

    public string type { get; set; } = string.Empty;

    /// <summary>
    /// amt and cem_size are decimals that default to 0, so an amount that was never set and a real
    /// zero read the same.
    /// </summary>
    public decimal amt { get; set; }

    public System.DateTime dob { get; set; } = System.DateTime.MinValue;

    public string cause { get; set; } = string.Empty;

    public decimal cem_size { get; set; }

    public string nok_name { get; set; } = string.Empty;

    public string nok_addr1 { get; set; } = string.Empty;

    public string nok_addr2 { get; set; } = string.Empty;

    public string nok_addr3 { get; set; } = string.Empty;

    public string nok_email { get; set; } = string.Empty;

    public string rec_no { get; set; } = string.Empty;

    public System.DateTime rec_date { get; set; } = System.DateTime.MinValue;

    public string nok_surname { get; set; } = string.Empty;

    /// <summary>
    /// burial_time is plain text, separate from every DateTime field here, so it holds whatever
    /// format is written into it.
    /// </summary>
    public string burial_time { get; set; } = string.Empty;

    /// <summary>
    /// Each constant holds the stored column name for the property of the same name, so burial_time
    /// maps to "burial-time" and grave_id maps to "grave-id".
    /// </summary>
    internal static class Columns
    {
        public const string idno = """idno""";
        public const string name = """name""";
        public const string addr1 = """addr1""";
        public const string addr2 = """addr2""";
        public const string addr3 = """addr3""";
        public const string pcode = """pcode""";
        public const string n_addr1 = """n-addr1""";
        public const string n_addr2 = """n-addr2""";
        public const string n_addr3 = """n-addr3""";
        public const string n_pcode = """n-pcode""";
        public const string national = """national""";
        public const string sex = """sex""";
        public const string dod = """dod""";
        public const string dof = """dof""";
        public const string grave_no = """grave-no""";
        public const string casket = """casket""";
        public const string eff_date = """eff-date""";
        public const string pass_code = """pass-code""";
        public const string und_code = """und-code""";
        public const string tof = """tof""";
        public const string comments = """comments""";
        public const string age = """age""";
        public const string email = """email""";
        public const string cell = """cell""";
        public const string grave_id = """grave-id""";
        public const string cem_code = """cem-code""";
        public const string job_no = """job-no""";
        /// <summary>
        /// This column keeps its underscore, "burial_order", while the other multi-word columns in
        /// this class use hyphens. Column names therefore cannot be built by swapping underscores
        /// for hyphens.
        /// </summary>
        public const string burial_order = """burial_order""";
        public const string surname = """surname""";
        public const string type = """type""";
        public const string amt = """amt""";
        public const string dob = """dob""";
        public const string cause = """cause""";
        public const string cem_size = """cem-size""";
        public const string nok_name = """nok-name""";
        public const string nok_addr1 = """nok-addr1""";
        public const string nok_addr2 = """nok-addr2""";
        public const string nok_addr3 = """nok-addr3""";
        public const string nok_email = """nok-email""";
        public const string rec_no = """rec-no""";
        public const string rec_date = """rec-date""";
        public const string nok_surname = """nok-surname""";
        public const string burial_time = """burial-time""";
    }
}
