/*
 * Reports the job host as in-process when the service provider can resolve a Hangfire JobStorage,
 * so the answer depends only on registrations.
 */
using Telvonex.Windows.Host.Abstractions;
using Hangfire;
using Microsoft.Extensions.DependencyInjection;

namespace Telvonex.Windows.Host.HangfireIntegration;

/// <summary>
/// <see cref="IInProcessJobHostProbe"/> implementation backed by a registered Hangfire <see cref="JobStorage"/>.
/// </summary>
public sealed class HangfireJobStorageProbe : IInProcessJobHostProbe
{
    private readonly IServiceProvider _serviceProvider;

    public HangfireJobStorageProbe(IServiceProvider serviceProvider)
    {
        _serviceProvider = serviceProvider;
    }

    /// <inheritdoc />
    public bool IsInProcess
    {
        get
        {
            try
            {
                var js = _serviceProvider.GetService<JobStorage>();
                return js is not null;
            }
            catch
            {
                // Any exception while resolving is treated as no in-process host.
                return false;
            }
        }
    }
}
