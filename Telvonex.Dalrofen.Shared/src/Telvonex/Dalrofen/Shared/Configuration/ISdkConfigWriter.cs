/*
 * Write side taking plain strings; the module name tells the implementation which module to
 * reload.
 */
namespace Telvonex.Dalrofen.Shared.Configuration;

public interface ISdkConfigWriter
{
    Task UpsertAsync(
        string moduleName, string configKey, string configValue, string configType, CancellationToken ct = default);
    Task DeleteAsync(string moduleName, string configKey, CancellationToken ct = default);
}
