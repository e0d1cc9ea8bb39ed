/*
 * Holds optional batch filters, where BatchType is text rather than the integer code in
 * GetBatchResponse.
 */
namespace Telvonex.Dalrofen.Modules.Creditors.Features.SearchBatches;

internal class SearchBatchesQuery
{
    public int? BatchNumber { get; set; }
    public DateTime? BatchDate { get; set; }
    public string? BatchType { get; set; }
    public int? BankCode { get; set; }
    public int? BranchCode { get; set; }
}
