/*
 * Flat batch result built by GetBatchHandler, holding the type both as a numeric code and as its
 * enum name.
 */
namespace Telvonex.Dalrofen.Modules.Creditors.Features.GetBatch;

internal class GetBatchResponse
{
    public int BatchNumber { get; set; }
    public DateTime BatchDate { get; set; }
    public int BranchCode { get; set; }
    public int BankCode { get; set; }
    public int AccountingPeriod { get; set; }
    public int BatchTypeCode { get; set; }
    public string BatchType { get; set; } = string.Empty;
    public decimal ManualTotal { get; set; }
    public decimal ComputerTotal { get; set; }
    /// <summary>
    /// Positive when the manual total is higher than the computer total, negative when it is lower.
    /// </summary>
    public decimal Difference { get; set; }
    public string Status { get; set; } = string.Empty;
}
