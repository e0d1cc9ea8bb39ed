namespace Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

/// <summary>
/// Outcome of finalizing a batch: "Balanced" or "ForceBalanced", and manual minus computer total.
/// </summary>
public record FinalizationResult
{
    public required int BatchNumber { get; init; }
    public required string Status { get; init; }
    public decimal Difference { get; init; }
}
