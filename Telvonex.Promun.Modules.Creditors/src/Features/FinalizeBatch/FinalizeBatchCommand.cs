namespace Telvonex.Dalrofen.Modules.Creditors.Features.FinalizeBatch;

/// <summary>
/// Command to finalize a batch
/// </summary>
internal class FinalizeBatchCommand
{
    /// <summary>
    /// Batch number to finalize
    /// </summary>
    public int BatchNumber { get; set; }

    /// <summary>
    /// If true, force batch to balance
    /// </summary>
    public bool ForceBalance { get; set; }
}
