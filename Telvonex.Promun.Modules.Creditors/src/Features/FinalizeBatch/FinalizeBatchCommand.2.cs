namespace Telvonex.Dalrofen.Modules.Creditors.Features.FinalizeBatch;

/// <summary>
/// Command to finalize (balance) a batch.
///
/// - Recalculates totals for the batch
/// - Marks BatchStatus as 'B' for balanced or 'F' for force-balanced
/// </summary>
internal class FinalizeBatchCommand
{
    /// <summary>
    /// Mandatory. Batch number to finalize.
    /// </summary>
    public int BatchNumber { get; set; }

    /// <summary>
    /// Optional. Force the batch to be balanced even if totals don't match.
    /// Set to true to override balance checking. If false and out of balance, operation will fail.
    /// Use with caution - can hide data integrity issues.
    /// </summary>
    public bool ForceBalance { get; set; } = false;
}
