using System;

namespace Telvonex.Observability.Enrollment;

/// <summary>
/// Result of successful device enrollment.
/// Contains the assigned identity and non-secret credential reference.
/// </summary>
public sealed record DeviceEnrollmentResult(
    string DeviceId,
    string ClientId,
    string SiteId,
    string CredentialId,
    DateTimeOffset ExpiresAt);
