/*
 * Maps PUB.paytyp rows: a string etype, its et_descr, an et_date_chg date, an et_id_chg string and
 * an int et_leave_days. These default to empty, DateTime.MinValue and 0, and Columns holds the
 * quoted, hyphenated column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Employee Type File
/// </summary>
[TableMetadata("PUB.paytyp", schema: "hrs", Description = "Employee Type File")]
internal class Paytyp
{
    public string etype { get; set; } = string.Empty;

    public string et_descr { get; set; } = string.Empty;

    public DateTime et_date_chg { get; set; } = DateTime.MinValue;

    public string et_id_chg { get; set; } = string.Empty;

    public int et_leave_days { get; set; } = 0;

    internal static class Columns
    {
        public const string etype = "\"etype\"";
        public const string et_descr = "\"et-descr\"";
        public const string et_date_chg = "\"et-date-chg\"";
        public const string et_id_chg = "\"et-id-chg\"";
        public const string et_leave_days = "\"et-leave-days\"";
    }
}
