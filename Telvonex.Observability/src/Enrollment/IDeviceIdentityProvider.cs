using System;
using System.Threading;
using System.Threading.Tasks;

namespace Telvonex.Observability.Enrollment;

/// <summary>
/// Provides device enrollment descriptor and cryptographic signing capability.
/// </summary>
public interface IDeviceIdentityProvider
{
    /// <summary>
    /// Describes the local device state sent to request enrollment.
    /// </summary>
    ValueTask<DeviceEnrollmentDescriptor> GetDescriptorAsync(CancellationToken cancellationToken = default);
    /// <summary>
    /// Signs the given challenge with the device key whose public half is in the descriptor.
    /// </summary>
    ValueTask<byte[]> SignAsync(ReadOnlyMemory<byte> challenge, CancellationToken cancellationToken = default);
}
