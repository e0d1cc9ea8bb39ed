/*
 * Holds one row of PUB.budwrk1: a decimal budget amount for a department, major and minor code,
 * with quoted column names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.budwrk1", "hrs", Description = "Workfile for the Budget Report Dept Major Minor")]
internal class Budwrk1
{
    /// <summary>
    /// Unlike the other members, Dept keeps a capital D in both the property and the quoted column
    /// name "Dept".
    /// </summary>
    public int Dept { get; set; }
    public string major { get; set; } = string.Empty;
    public string minor { get; set; } = string.Empty;
    public decimal budget_amt { get; set; }

    internal static class Columns
    {
        public const string Dept = "\"Dept\"";
        public const string major = "\"major\"";
        public const string minor = "\"minor\"";
        public const string budget_amt = "\"budget-amt\"";
    }
}
