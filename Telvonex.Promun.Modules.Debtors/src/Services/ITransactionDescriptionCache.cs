namespace Telvonex.Dalrofen.Modules.Debtors.Services;

/// <summary>
/// Cache for transaction descriptions - loads once and serves from memory.
/// </summary>
internal interface ITransactionDescriptionCache
{
    /// <summary>
    /// Returns the whole read-only map, so batch queries can resolve descriptions in memory instead
    /// of joining per row.
    /// </summary>
    Task<IReadOnlyDictionary<int, string>> GetAllDescriptionsAsync(CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Gets a single description by dataType.
    /// Returns null if not found.
    /// </summary>
    Task<string?> GetDescriptionAsync(int dataType, CancellationToken cancellationToken = default);
}
