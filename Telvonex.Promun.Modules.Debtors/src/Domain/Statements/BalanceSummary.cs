/*
 * Immutable record of the money totals printed on a statement, from brought-forward balance
 * through to the total due.
 */
namespace Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;

/// <summary>
/// Balance totals of a statement.
/// </summary>
public record BalanceSummary
{
    public decimal BroughtForward { get; init; }
    public decimal CurrentCharges { get; init; }
    public decimal PaymentsReceived { get; init; }
    public decimal Arrears { get; init; }
    public decimal Interest { get; init; }
    public decimal CollectionCharges { get; init; }
    public decimal TotalDue { get; init; }
}
