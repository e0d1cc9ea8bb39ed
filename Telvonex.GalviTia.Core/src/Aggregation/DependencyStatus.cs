using Microsoft.Extensions.Diagnostics.HealthChecks;
using Telvonex.GalviTia.Core.Abstractions;

namespace Telvonex.GalviTia.Core.Aggregation;

/// <summary>One dependency's status within a <see cref="DependencyStatusSnapshot"/>.</summary>
public sealed record DependencyStatus(string Name, DependencyKind Kind, HealthStatus Status);
