namespace Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;

/// <summary>
/// Ageing buckets of an account's outstanding amounts; Credit holds the non-positive amounts.
/// </summary>
public record AgeAnalysis
{
    public decimal Current { get; init; }
    public decimal Days30 { get; init; }
    public decimal Days60 { get; init; }
    public decimal Days90 { get; init; }
    public decimal Days120 { get; init; }
    public decimal Days120Plus { get; init; }
    public decimal Total { get; init; }
    public decimal Credit { get; init; }
}
