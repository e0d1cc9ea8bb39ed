using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// An audit row for timesheet capture, one for each employee, date and item.
/// </summary>
[TableMetadata("PUB.pay806", "hrs", Description = "salary timesheet capture audit file")]
internal class Pay806
{
    /// <summary>
    /// Emp code employeeCode
    /// Pay806/empCode/emp-code
    /// </summary>
    public int emp_code { get; set; }

    /// <summary>
    /// Tr date processDate
    /// Pay806/processDate/tr-date
    /// </summary>
    public DateTime tr_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Gl acc glAccount
    /// Pay806/glAccount/gl-acc
    /// </summary>
    public string gl_acc { get; set; } = string.Empty;

    /// <summary>
    /// Item code itemCode
    /// Pay806/itemCode/item-code
    /// </summary>
    public int item_code { get; set; }

    /// <summary>
    /// Pcent percentage
    /// Pay806/pcent/pcent
    /// </summary>
    public decimal pcent { get; set; }

    /// <summary>
    /// Ref reference
    /// Pay806/ref/ref
    /// </summary>
    public string @ref { get; set; } = string.Empty;

    /// <summary>
    /// Seq no sequenceNo
    /// Pay806/sequenceNo/seq-no
    /// </summary>
    public int seq_no { get; set; }

    /// <summary>
    /// Nproject project
    /// Pay806/nproject/nproject
    /// </summary>
    public string nproject { get; set; } = string.Empty;

    /// <summary>
    /// Region region
    /// Pay806/region/region
    /// </summary>
    public string region { get; set; } = string.Empty;

    /// <summary>
    /// Ncosting costingField
    /// Pay806/ncosting/ncosting
    /// </summary>
    public string ncosting { get; set; } = string.Empty;
    /// <summary>
    /// Quoted names for the hyphenated columns.
    /// </summary>
    internal static class Columns
    {
        public const string emp_code = "\"emp-code\"";
        /// <summary>
        /// An unset tr-date defaults to DateTime.MinValue.
        /// </summary>
        public const string tr_date = "\"tr-date\"";
        public const string gl_acc = "\"gl-acc\"";
        public const string item_code = "\"item-code\"";
        /// <summary>
        /// Pcent is a decimal.
        /// </summary>
        public const string pcent = "\"pcent\"";
        /// <summary>
        /// The ref member needs @ because ref is a C# keyword; the column itself is named ref.
        /// </summary>
        public const string @ref = "\"ref\"";
        /// <summary>
        /// Seq-no is an int.
        /// </summary>
        public const string seq_no = "\"seq-no\"";
        /// <summary>
        /// Nproject, region and ncosting are strings.
        /// </summary>
        public const string nproject = "\"nproject\"";
        /// <summary>
        /// Region is a string.
        /// </summary>
        public const string region = "\"region\"";
        /// <summary>
        /// Ncosting is a string.
        /// </summary>
        public const string ncosting = "\"ncosting\"";
    }
}
