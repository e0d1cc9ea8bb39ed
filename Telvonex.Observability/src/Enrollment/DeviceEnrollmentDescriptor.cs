using System.Collections.Generic;

namespace Telvonex.Observability.Enrollment;

/// <summary>
/// Represents the local device state submitted to Telvonex Enrollment Service.
/// This descriptor is sent to request device enrollment and credential issuance.
/// </summary>
public sealed record DeviceEnrollmentDescriptor(
    string InstallationId,
    string Platform,
    string OsVersion,
    string Architecture,
    string Hostname,
    string Manufacturer,
    string Model,
    string ApplicationVersion,
    string FingerprintHash,
    string PublicKey,
    string PublicKeyThumbprint,
    IReadOnlyDictionary<string, bool> Capabilities);
