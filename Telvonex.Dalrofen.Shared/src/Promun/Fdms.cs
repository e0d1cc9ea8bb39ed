/*
 * Describes one row of the PUB.fdms table as a property bag, with a nested Columns class giving
 * the quoted column names to use in SQL text; nothing here reads or writes data itself.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

[TableMetadata("PUB.fdms", "promun", Description = "Dec 2")]
internal class Fdms
{
    internal static class Columns
    {
        /// <summary>
        /// Each constant wraps the column name in double quotes, a SQL delimited identifier, which
        /// lets names with hyphens such as rec-date be used; the matching property swaps the hyphen
        /// for an underscore.
        /// </summary>
        public const string rec_date = "\"rec-date\"";
        public const string opcode = "\"opcode\"";
        public const string acc = "\"acc\"";
        public const string code = "\"code\"";
        public const string amount = "\"amount\"";
        public const string vat = "\"vat\"";
        public const string line = "\"line\"";
        public const string vat_cat = "\"vat-cat\"";
        public const string total = "\"total\"";
        public const string due = "\"due\"";
        public const string tendered = "\"tendered\"";
        public const string change = "\"change\"";
        public const string currency = "\"currency\"";
        public const string rate = "\"rate\"";
        public const string recno = "\"recno\"";
        public const string paytype = "\"paytype\"";
        public const string description = "\"description\"";
        public const string bal_before = "\"bal-before\"";
        public const string bal_after = "\"bal-after\"";
        public const string mcno = "\"mcno\"";
    }

    /// <summary>
    /// Strings start empty and the date starts at DateTime.MinValue, so a freshly built instance
    /// holds no nulls; property order differs from Columns order, so match the two by name.
    /// </summary>
    public DateTime rec_date { get; set; } = DateTime.MinValue;
    public decimal amount { get; set; }
    public string opcode { get; set; } = string.Empty;
    public decimal vat { get; set; }
    public string acc { get; set; } = string.Empty;
    public int line { get; set; }
    public string code { get; set; } = string.Empty;
    public decimal total { get; set; }
    public decimal due { get; set; }
    public decimal tendered { get; set; }
    public decimal change { get; set; }
    public string currency { get; set; } = string.Empty;
    public decimal rate { get; set; }
    public int recno { get; set; }
    public string paytype { get; set; } = string.Empty;
    public string description { get; set; } = string.Empty;
    public decimal bal_before { get; set; }
    public decimal bal_after { get; set; }
    public decimal mcno { get; set; }
    public string vat_cat { get; set; } = string.Empty;
}
