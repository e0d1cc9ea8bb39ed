namespace Telvonex.GalviTia.Core.Abstractions;

/// <summary>The registration's policy for a dependency: an Unhealthy Required one blocks readiness.</summary>
public enum DependencyKind
{
    Required,
    Database
}
