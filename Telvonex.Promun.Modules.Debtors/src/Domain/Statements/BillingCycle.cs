/*
 * Immutable record of one billing period, holding its code, dates and a statement message in each
 * language.
 */
namespace Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;

/// <summary>
/// A billing period (YYYYMM) with its dates; mirrors munbcf.
/// </summary>
public record BillingCycle
{
    /// <summary>
    /// Period holds year times 100 plus month, so the March cycle of any year ends in 03.
    /// </summary>
    public int Period { get; init; }
    public string CycleCode { get; init; } = string.Empty;
    public string Description { get; init; } = string.Empty;
    public DateTime DueDate { get; init; }
    public DateTime BillDate { get; init; }
    public DateTime StartDate { get; init; }
    public DateTime EndDate { get; init; }
    public string MessageEnglish { get; init; } = string.Empty;
    public string MessageAfrikaans { get; init; } = string.Empty;
}
