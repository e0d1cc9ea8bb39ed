/*
 * Carries the history filters: required employee and item codes, a reference, and optional dates.
 */
namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetFinancialHistory;

internal record GetFinancialHistoryQuery
{
    public required int EmpCode { get; init; }
    public required int ItemCode { get; init; }
    /// <summary>
    /// Defaults to empty when not set.
    /// </summary>
    public string Reference { get; init; } = string.Empty;
    public DateTime? FromDate { get; init; }
    public DateTime? ToDate { get; init; }
}
