/*
 * Maps PUB.paysht rows: an employee code, a date, a decimal hrs, a string ltype, an int lform, an
 * item code and a bool linked. Defaults are 0, empty, DateTime.MinValue and false.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// paysht. (Short Time Capture)
/// </summary>
[TableMetadata("PUB.paysht", schema: "hrs", Description = "paysht. (Short Time Capture)")]
internal class Paysht
{
    public int emp_code { get; set; } = 0;

    public DateTime date { get; set; } = DateTime.MinValue;

    public decimal hrs { get; set; } = 0;

    public string ltype { get; set; } = string.Empty;

    public int lform { get; set; } = 0;

    public int item_code { get; set; } = 0;

    public bool linked { get; set; } = false;

    internal static class Columns
    {
        public const string emp_code = "\"emp-code\"";
        /// <summary>
        /// Quoting keeps the column named date an identifier rather than the SQL keyword DATE.
        /// </summary>
        public const string date = "\"date\"";
        public const string hrs = "\"hrs\"";
        public const string ltype = "\"ltype\"";
        public const string lform = "\"lform\"";
        public const string item_code = "\"item-code\"";
        public const string linked = "\"linked\"";
    }
}
