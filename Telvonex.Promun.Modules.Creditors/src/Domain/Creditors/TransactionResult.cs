namespace Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

/// <summary>
/// Result of completing a transaction
/// </summary>
public record TransactionResult
{
    /// <summary>
    /// Batch number from completed transaction
    /// </summary>
    public required int BatchNumber { get; init; }

    /// <summary>
    /// Transaction number from completed transaction
    /// </summary>
    public required int TransactionNumber { get; init; }

    /// <summary>
    /// Status of the transaction (Batch, Exception)
    /// </summary>
    public required string Status { get; init; }

    /// <summary>
    /// Optional message from transaction completion
    /// </summary>
    public string? Message { get; init; }
}
