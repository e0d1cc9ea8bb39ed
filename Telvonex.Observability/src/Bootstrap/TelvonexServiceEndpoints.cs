using System;

namespace Telvonex.Observability.Bootstrap;

/// <summary>
/// Defines the four primary Telvonex control plane service endpoints.
/// </summary>
public sealed record TelvonexServiceEndpoints(
    Uri Logs,
    Uri Traces,
    Uri Metrics,
    Uri Enrollment);
