/*
 * Gives a typed settings object for a module name, reloads settings, which SdkConfigWriter does
 * after each write, and reports the serving ConfigurationSource.
 */
namespace Telvonex.Dalrofen.Shared.Configuration;

public interface IDatabaseConfigurationService
{
    Task<T> GetConfigurationAsync<T>(string moduleName, CancellationToken ct = default) where T : class, new();
    Task ReloadAsync(string? moduleName = null, CancellationToken ct = default);
    Task<ConfigurationSource> GetSourceAsync(string moduleName, CancellationToken ct = default);
}
