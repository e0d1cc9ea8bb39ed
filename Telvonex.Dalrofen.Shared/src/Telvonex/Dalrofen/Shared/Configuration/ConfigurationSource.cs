/*
 * The three places a module's configuration can come from, as returned by GetSourceAsync.
 */
namespace Telvonex.Dalrofen.Shared.Configuration;

public enum ConfigurationSource
{
    Database,
    AppSettings,
    Defaults
}
