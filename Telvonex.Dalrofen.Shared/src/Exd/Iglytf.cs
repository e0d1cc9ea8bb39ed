/*
 * Holds one row of the second journal parameter table for appropriation accounts, PUB.iglytf. The
 * row has a sequence number and two decimal account numbers, and Columns gives their quoted names.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Journal Paramter (2). ( Journal Parameter file for appropriation accounts (2))
/// </summary>
[TableMetadata("PUB.iglytf", "exd", Description = "Journal Paramter (2). ( Journal Parameter file for appropriation accounts (2))")]
internal class Iglytf
{
    public int seq_no { get; set; }
    public decimal app_tot_acc { get; set; }
    public decimal app_acc { get; set; }

    internal static class Columns
    {
        public const string seq_no = "\"seq-no\"";
        public const string app_tot_acc = "\"app-tot-acc\"";
        public const string app_acc = "\"app-acc\"";
    }
}
