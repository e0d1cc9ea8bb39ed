/*
 * Read-only view of the module settings, exposing just the enabled flag.
 */
namespace Telvonex.Dalrofen.Modules.HumanResources.Configuration;

public interface IHumanResourcesConfiguration
{
    bool IsEnabled { get; }
}
