/*
 * Mutable settings object whose enabled flag defaults to true.
 */
namespace Telvonex.Dalrofen.Modules.HumanResources.Configuration;

public class HumanResourcesConfiguration : IHumanResourcesConfiguration
{
    public bool IsEnabled { get; set; } = true;
}
