namespace Telvonex.Dalrofen.Modules.Receipting.Domain.Saga;

/// <summary>
/// Destination contract for GL staging rows (staged vs live ledger).
/// </summary>
internal static class GeneralLedgerDestinations
{
    /// <summary>
    /// Names the GL destination a posting run records for its staging rows: none, the staged ledger
    /// or the live ledger. Keep these strings unchanged, as they are compared by value.
    /// </summary>
    public const string None = "None";
    public const string Staged = "Staged";
    public const string Live = "Live";
}
