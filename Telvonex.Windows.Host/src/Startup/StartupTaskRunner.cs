namespace Telvonex.Windows.Host.Startup;

/// <summary>
/// A startup task run with the host's service provider.
/// </summary>
/// <param name="serviceProvider">Service provider.</param>
/// <param name="cancellationToken">Cancellation token.</param>
public delegate Task StartupTaskRunner(IServiceProvider serviceProvider, CancellationToken cancellationToken);
