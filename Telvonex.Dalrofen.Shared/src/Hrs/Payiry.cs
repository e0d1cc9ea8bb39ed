/*
 * Maps the PUB.payiry table into one flat object. It mixes decimal amounts (site_mm, max_site and
 * three rebate fields), the period counters no_pds, cur_pd and ye_pd, contact and address strings,
 * and reference numbers. Text fields start as empty strings and numbers as zero, so a new instance
 * holds no nulls until a caller assigns one. The Columns class lists the quoted, hyphenated column
 * name for every property, in a different order from the properties.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System.Collections.Immutable;
using System.Runtime;
using System.Text.Json.Serialization;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// payiry. (IRP Annual static data)
/// </summary>
[TableMetadata("PUB.payiry", "hrs", Description = "payiry. (IRP Annual static data)")]
internal class Payiry
{
    public int irp_year { get; set; }

    /// <summary>
    /// Defaults to DateTime.MinValue, which sorts before any real date.
    /// </summary>
    public System.DateTime eff_date { get; set; } = System.DateTime.MinValue;

    public string po_sys { get; set; } = string.Empty;

    public decimal site_mm { get; set; }

    public decimal o65_rebm { get; set; }

    public decimal o60_rebm { get; set; }

    public decimal pri_rebm { get; set; }

    public decimal max_site { get; set; }

    /// <summary>
    /// Held as text, so leading zeros or non-digit characters in the stored value survive.
    /// </summary>
    public string paye { get; set; } = string.Empty;

    /// <summary>
    /// These three period counters are plain ints; nothing here checks their range or ties cur_pd
    /// and ye_pd to no_pds.
    /// </summary>
    public int no_pds { get; set; }

    public int cur_pd { get; set; }

    public int ye_pd { get; set; }

    public string complex { get; set; } = string.Empty;

    public string email { get; set; } = string.Empty;

    public string tel { get; set; } = string.Empty;

    public string contact { get; set; } = string.Empty;

    /// <summary>
    /// street_no and unit_no are strings, so values such as "12A" fit.
    /// </summary>
    public string street_no { get; set; } = string.Empty;

    public string addr1 { get; set; } = string.Empty;

    public string addr2 { get; set; } = string.Empty;

    public string addr3 { get; set; } = string.Empty;

    public string pcode { get; set; } = string.Empty;

    public string cof_desc { get; set; } = string.Empty;

    public string sdl_ref_no { get; set; } = string.Empty;

    public string uif_ref_no { get; set; } = string.Empty;

    /// <summary>
    /// Unlike the other reference fields, trade_class is an int, so any text value would fail to
    /// map.
    /// </summary>
    public int trade_class { get; set; }

    public string unit_no { get; set; } = string.Empty;

    /// <summary>
    /// Each constant has the same name as its property, even though the order differs.
    /// </summary>
    internal static class Columns
    {
        public const string irp_year = "\"irp-year\"";

        public const string site_mm = "\"site-mm\"";

        public const string o65_rebm = "\"o65-rebm\"";

        public const string o60_rebm = "\"o60-rebm\"";

        public const string pri_rebm = "\"pri-rebm\"";

        public const string max_site = "\"max-site\"";

        public const string paye = "\"paye\"";

        public const string eff_date = "\"eff-date\"";

        public const string po_sys = "\"po-sys\"";

        public const string no_pds = "\"no-pds\"";

        public const string cur_pd = "\"cur-pd\"";

        public const string ye_pd = "\"ye-pd\"";

        public const string complex = "\"complex\"";

        public const string email = "\"email\"";

        public const string tel = "\"tel\"";

        public const string contact = "\"contact\"";

        public const string street_no = "\"street-no\"";

        public const string addr1 = "\"addr1\"";

        public const string addr2 = "\"addr2\"";

        public const string addr3 = "\"addr3\"";

        public const string pcode = "\"pcode\"";

        public const string cof_desc = "\"cof-desc\"";

        public const string sdl_ref_no = "\"sdl-ref-no\"";

        public const string uif_ref_no = "\"uif-ref-no\"";

        public const string trade_class = "\"trade-class\"";

        public const string unit_no = "\"unit-no\"";
    }
}
