/*
 * Exposes the decrypted stored connection strings through Microsoft.Extensions.Configuration: the
 * extension method adds a source, the source builds a provider, and Load copies each entry under a
 * fixed ConnectionStrings key prefix.
 */
using System.Runtime.Versioning;
using Microsoft.Extensions.Configuration;

namespace Telvonex.Dalrofen.SecureConfig;

[SupportedOSPlatform("windows")]
public class SecureConfigurationProvider : ConfigurationProvider
{
    /// <summary>
    /// Reads the store once per Load, so later changes to the file are not seen until Load runs
    /// again.
    /// </summary>
    public override void Load()
    {
        foreach (var (dbName, connectionString) in SecureConfigStore.GetAllConnectionStrings())
        {
            // Entries that failed to decrypt are absent from configuration rather than present
            // with an empty value.
            Data["Promun:ConnectionStrings:" + dbName] = connectionString;
        }
    }
}

[SupportedOSPlatform("windows")]
public class SecureConfigurationSource : IConfigurationSource
{
    public IConfigurationProvider Build(IConfigurationBuilder builder)
    {
        return new SecureConfigurationProvider();
    }
}

public static class SecureConfigurationExtensions
{
    [SupportedOSPlatform("windows")]
    public static IConfigurationBuilder AddSecureConfigStore(this IConfigurationBuilder builder)
    {
        return builder.Add(new SecureConfigurationSource());
    }
}
