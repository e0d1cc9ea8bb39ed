/*
 * Maps one row of the PUB.chetdf table onto settable properties, with a nested Columns class that
 * holds the database column names. Properties use underscores where the column names use hyphens.
 * Each Columns constant carries its own double quotes, so it can be placed into SQL text as a
 * single quoted identifier.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

[TableMetadata("PUB.chetdf", "inc", Description = "Checklist Process File")]
internal class Chetdf
{
    /// <summary>
    /// Part of a three-column key with crit_num and chk_entry; appl_num is not in it. The property
    /// accepts a string of any length, so the size of 3 is not checked here.
    /// </summary>
    public string ident { get; set; } = string.Empty; // varchar size: 3, primary key
    public int appl_num { get; set; } // int
    public int crit_num { get; set; } // int, primary key
    public bool chk_comp { get; set; } // logical
    /// <summary>
    /// Date fields start at DateTime.MinValue, which equals default(DateTime), and keep that value
    /// until a date is assigned.
    /// </summary>
    public DateTime chk_date { get; set; } = DateTime.MinValue; // date
    public string user_code { get; set; } = string.Empty; // varchar size: 8
    public string chk_entry { get; set; } = string.Empty; // varchar size: 100, primary key
    public DateTime chk_due_date { get; set; } = DateTime.MinValue; // date
    public DateTime chk_created { get; set; } = DateTime.MinValue; // date
    public string chk_remarks { get; set; } = string.Empty; // varchar size: 100
    public int chk_time { get; set; } // int
    /// <summary>
    /// A text column of up to six characters, kept apart from the int appl_num above.
    /// </summary>
    public string appl_num1 { get; set; } = string.Empty; // varchar size: 6
    public bool deposit { get; set; } // logical
    public decimal sec_value { get; set; } // decimal
    public string loan_stat { get; set; } = string.Empty; // varchar size: 1

    public Chetdf() { }

    internal static class Columns
    {
        public const string ident = "\"ident\"";
        public const string appl_num = "\"appl-num\"";
        public const string crit_num = "\"crit-num\"";
        public const string chk_comp = "\"chk-comp\"";
        public const string chk_date = "\"chk-date\"";
        public const string user_code = "\"user-code\"";
        public const string chk_entry = "\"chk-entry\"";
        public const string chk_due_date = "\"chk-due-date\"";
        public const string chk_created = "\"chk-created\"";
        public const string chk_remarks = "\"chk-remarks\"";
        public const string chk_time = "\"chk-time\"";
        public const string appl_num1 = "\"appl-num1\"";
        public const string deposit = "\"deposit\"";
        public const string sec_value = "\"sec-value\"";
        public const string loan_stat = "\"loan-stat\"";
    }
}
