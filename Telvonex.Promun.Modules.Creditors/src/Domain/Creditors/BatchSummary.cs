namespace Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

/// <summary>Narrowed view of a batch for list screens and post-validate responses.</summary>
public record BatchSummary
{
    public required int    BatchNumber   { get; init; }
    public required DateTime BatchDate   { get; init; }
    /// <summary>
    /// Batch type is text here, unlike the int BatchType on BatchHeader.
    /// </summary>
    public required string BatchType     { get; init; }
    public required int    BankCode      { get; init; }
    public required int    BranchCode    { get; init; }
}
