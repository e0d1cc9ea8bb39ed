using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// A work table holding figures for each department and item, as its description says.
/// </summary>
[TableMetadata("PUB.pay034wk", "hrs", Description = "Work File for pay034")]
internal class Pay034wk
{
    /// <summary>
    /// Dept
    /// Pay034wk/payDeptCode/dept
    /// </summary>
    public int dept { get; set; }

    /// <summary>
    /// Item code
    /// Pay034wk/payItemCode/item-code
    /// </summary>
    public int item_code { get; set; }

    /// <summary>
    /// Descrip salarizationItem
    /// Pay034wk/saItem/descrip
    /// </summary>
    public string descrip { get; set; } = string.Empty;

    /// <summary>
    /// Item type itemType
    /// Pay034wk/itemType/item-type
    /// </summary>
    public int item_type { get; set; }

    /// <summary>
    /// Emps employees
    /// Pay034wk/emps/emps
    /// </summary>
    public int emps { get; set; }

    /// <summary>
    /// Ytd itemYear
    /// Pay034wk/itemYear/ytd
    /// </summary>
    public decimal ytd { get; set; }

    /// <summary>
    /// Allow items allow
    /// Pay034wk/allow/allow
    /// </summary>
    public decimal allow { get; set; }

    /// <summary>
    /// Deduc items deduct
    /// Pay034wk/deduct/deduc
    /// </summary>
    public decimal deduc { get; set; }

    /// <summary>
    /// Accru items accrued
    /// Pay034wk/accrual/accru
    /// </summary>
    public decimal accru { get; set; }
    /// <summary>
    /// Quoted names for the hyphenated columns.
    /// </summary>
    internal static class Columns
    {
        public const string dept = "\"dept\"";
        /// <summary>
        /// Dept and item code are ints.
        /// </summary>
        public const string item_code = "\"item-code\"";
        public const string descrip = "\"descrip\"";
        public const string item_type = "\"item-type\"";
        /// <summary>
        /// Emps is a count held as an int.
        /// </summary>
        public const string emps = "\"emps\"";
        /// <summary>
        /// The amount columns are decimals.
        /// </summary>
        public const string ytd = "\"ytd\"";
        public const string allow = "\"allow\"";
        public const string deduc = "\"deduc\"";
        public const string accru = "\"accru\"";
    }
}
