/*
 * Maps PUB.payrem rows holding an employee code, re_comment text, the re_dat_act and re_dat_inp
 * dates, and re_who_inp. Both dates default to DateTime.MinValue and all strings default to empty,
 * so unset fields never hold null. Columns gives the quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Reminder Notes File
/// </summary>
[TableMetadata("PUB.payrem", schema: "hrs", Description = "Reminder Notes File")]
internal class Payrem
{
    public int emp_code { get; set; } = 0;

    public string re_comment { get; set; } = string.Empty;

    public DateTime re_dat_act { get; set; } = DateTime.MinValue;

    public DateTime re_dat_inp { get; set; } = DateTime.MinValue;

    public string re_who_inp { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string emp_code = "\"emp-code\"";
        public const string re_comment = "\"re-comment\"";
        public const string re_dat_act = "\"re-dat-act\"";
        public const string re_dat_inp = "\"re-dat-inp\"";
        public const string re_who_inp = "\"re-who-inp\"";
    }
}
