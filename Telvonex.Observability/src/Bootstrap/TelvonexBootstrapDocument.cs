using System;
using System.Collections.Generic;

namespace Telvonex.Observability.Bootstrap;

/// <summary>
/// Signed document containing critical Telvonex service discovery and configuration.
/// </summary>
public sealed record TelvonexBootstrapDocument(
    int SchemaVersion,
    long ConfigurationVersion,
    string Environment,
    IReadOnlyList<Uri> EnrollmentEndpoints,
    Uri SupportUrl,
    DateTimeOffset IssuedAt,
    DateTimeOffset ExpiresAt,
    string SigningKeyId,
    string Signature);
