/*
 * Holds one row of the first journal parameter table for appropriation accounts, PUB.iglypf. The
 * row has a sequence number and two decimal account numbers, and Columns gives their quoted names.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Journal Parameter (1). ( Journal Parameter file for appropiation accounts (1))
/// </summary>
[TableMetadata("PUB.iglypf", "exd", Description = "Journal Parameter (1). ( Journal Parameter file for appropiation accounts (1))")]
internal class Iglypf
{
    public int seq_no { get; set; }
    public decimal app_tot_acc { get; set; }
    /// <summary>
    /// The sibling Iglytf type shares seq-no and app-tot-acc but has app-acc in place of this
    /// column.
    /// </summary>
    public decimal app_contra_acc { get; set; }

    internal static class Columns
    {
        public const string seq_no = "\"seq-no\"";
        public const string app_tot_acc = "\"app-tot-acc\"";
        public const string app_contra_acc = "\"app-contra-acc\"";
    }
}
