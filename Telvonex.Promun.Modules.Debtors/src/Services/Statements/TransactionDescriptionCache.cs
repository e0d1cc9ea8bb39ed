/*
 * Loads the English transaction descriptions once per instance and serves later lookups from the
 * stored read-only dictionary. Loading resolves the transaction repository in its own service
 * scope. A semaphore lets only one caller load while the others wait and then reuse the result.
 */
using System.Collections.Concurrent;
using Telvonex.Dalrofen.Modules.Debtors.Persistence;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.Debtors.Services.Statements;

/// <summary>
/// Singleton cache for transaction descriptions.
/// Loaded once on first use, reducing memory allocations.
/// Thread-safe implementation using lazy loading guarded by a semaphore.
/// </summary>
internal sealed class TransactionDescriptionCache : ITransactionDescriptionCache
{
    private readonly IServiceScopeFactory _scopeFactory;
    private readonly ILogger<TransactionDescriptionCache> _logger;
    private IReadOnlyDictionary<int, string>? _cache;
    /// <summary>
    /// Set only after _cache is assigned, so a true value means the dictionary is ready.
    /// </summary>
    private bool _isLoaded;
    private readonly SemaphoreSlim _lock = new(1, 1);

    public TransactionDescriptionCache(
        IServiceScopeFactory scopeFactory,
        ILogger<TransactionDescriptionCache> logger)
    {
        _scopeFactory = scopeFactory ?? throw new ArgumentNullException(nameof(scopeFactory));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <inheritdoc />
    public async Task<IReadOnlyDictionary<int, string>> GetAllDescriptionsAsync(
        CancellationToken cancellationToken = default)
    {
        // Fast path that skips the lock once loading has succeeded.
        if (_isLoaded && _cache != null)
        {
            return _cache;
        }

        // The wait happens before the try block, so a cancelled wait throws without releasing a
        // semaphore it never acquired.
        await _lock.WaitAsync(cancellationToken);
        try
        {
            // Checked again under the lock because another caller may have finished loading while
            // this one waited.
            if (_isLoaded && _cache != null)
            {
                return _cache;
            }

            _logger.LogDebug("Loading transaction descriptions into cache (English only)");

            // The scope and the repository resolved from it are disposed when loading ends; the
            // cache keeps only the resulting dictionary.
            await using var scope = _scopeFactory.CreateAsyncScope();
            var transactionRepository = scope.ServiceProvider.GetRequiredService<ITransactionRepository>();

            var descriptions = await transactionRepository.GetTransactionDescriptionsAsync("E", cancellationToken);
            _cache = descriptions.AsReadOnly();
            _isLoaded = true;

            _logger.LogInformation(
                "Transaction description cache loaded with {Count} entries",
                _cache.Count);
            return _cache;
        }
        finally
        {
            // Released even when loading throws. In that case _isLoaded stays false, so the next
            // call tries the load again.
            _lock.Release();
        }
    }

    /// <inheritdoc />
    public async Task<string> GetDescriptionAsync(int dataType, CancellationToken cancellationToken = default)
    {
        var cache = await GetAllDescriptionsAsync(cancellationToken);
        // An unknown data type yields an empty string rather than an exception.
        return cache.TryGetValue(dataType, out var description) ? description : string.Empty;
    }
}
