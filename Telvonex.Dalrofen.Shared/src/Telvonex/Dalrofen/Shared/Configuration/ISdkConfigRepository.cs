/*
 * Reads, writes, deletes and existence checks on sdk_configs rows by config key. In
 * SdkConfigRepository, reads come from a per-instance cache, and SetConfigAsync validates unless
 * skipValidation is true.
 */
namespace Telvonex.Dalrofen.Shared.Configuration;

public interface ISdkConfigRepository
{
    Task<SdkConfig?> GetConfigAsync(string configKey, CancellationToken cancellationToken = default);
    Task<List<SdkConfig>> GetConfigsByModuleAsync(string moduleName, CancellationToken cancellationToken = default);
    Task<List<SdkConfig>> GetAllConfigsAsync(CancellationToken cancellationToken = default);
    Task SetConfigAsync(SdkConfig config, bool skipValidation = false, CancellationToken cancellationToken = default);
    Task DeleteConfigAsync(string configKey, CancellationToken cancellationToken = default);
    Task<bool> ConfigExistsAsync(string configKey, CancellationToken cancellationToken = default);
}
