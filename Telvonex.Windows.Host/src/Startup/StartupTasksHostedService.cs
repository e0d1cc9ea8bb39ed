/*
 * Runs the startup tasks once when the host starts this background service, then reports the
 * outcome to the shared gate so that commands waiting on it resume or fail. On success it signals
 * complete. If cancellation comes from host shutdown, it signals failure and returns normally. Any
 * other exception is logged as critical, passed to the gate and rethrown.
 */
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Telvonex.Windows.Host.Startup;

/// <summary>
/// The BackgroundService that runs the startup tasks through the <see cref="StartupTaskRunner"/>
/// during host start and signals the <see cref="IStartupTasksGate"/> with the outcome.
/// </summary>
public sealed class StartupTasksHostedService : BackgroundService
{
    private readonly IServiceProvider _serviceProvider;
    private readonly IStartupTasksGate _gate;
    private readonly StartupTaskRunner _runner;
    private readonly ILogger<StartupTasksHostedService> _logger;

    public StartupTasksHostedService(
        IServiceProvider serviceProvider,
        IStartupTasksGate gate,
        StartupTaskRunner runner,
        ILogger<StartupTasksHostedService> logger)
    {
        _serviceProvider = serviceProvider;
        _gate = gate;
        _runner = runner;
        _logger = logger;
    }

    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
        _logger.LogInformation("Startup tasks beginning...");

        try
        {
            await _runner.Invoke(_serviceProvider, stoppingToken);
            _logger.LogInformation("Startup tasks completed successfully.");
            _gate.SignalComplete();
        }
        catch (OperationCanceledException) when (stoppingToken.IsCancellationRequested)
        {
            // Not rethrown, so a shutdown during startup ends the service without a fault, while
            // waiters on the gate still receive a cancellation error.
            _gate.SignalFailed(new OperationCanceledException("Startup cancelled."));
        }
        catch (Exception exception)
        {
            _logger.LogCritical(exception, "Startup tasks failed. Service will stop.");
            _gate.SignalFailed(exception);
            throw; // Fault the BackgroundService.
        }
    }
}
