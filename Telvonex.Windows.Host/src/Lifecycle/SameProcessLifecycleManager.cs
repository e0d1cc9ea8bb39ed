using System.Diagnostics;

using Telvonex.Windows.Host.Abstractions;
using Telvonex.Windows.Host.Configuration;

using ErrorOr;

using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Telvonex.Windows.Host.Lifecycle;

/// <summary>
/// Service lifecycle manager for same-process mode.
/// In this mode, WebApp and JobHost run in the same process, so the service
/// status equals the application status and cannot be controlled independently.
/// </summary>
public class SameProcessLifecycleManager : IServiceLifecycleManager
{
    /// <summary>
    /// The service name is appended to a cmd.exe command line, so names containing these characters
    /// are rejected rather than passed to the shell.
    /// </summary>
    private static readonly char[] ShellMetaCharacters = { '&', '|', '<', '>', '^', '"', '%', '(', ')', '\r', '\n' };

    private readonly IHostApplicationLifetime _lifetime;
    private readonly IHostEnvironment _env;
    private readonly ServiceLifecycleSettings _settings;
    private readonly ILogger<SameProcessLifecycleManager> _logger;

    public SameProcessLifecycleManager(
        IHostApplicationLifetime lifetime,
        IHostEnvironment env,
        ServiceLifecycleSettings settings,
        ILogger<SameProcessLifecycleManager> logger)
    {
        _lifetime = lifetime;
        _env = env;
        _settings = settings;
        _logger = logger;
    }

    /// <summary>
    /// Gets the current status. In same-process mode the service is always running.
    /// </summary>
    public Task<ErrorOr<ServiceStatus>> GetStatusAsync(CancellationToken cancellationToken = default)
    {
        // Always reports Running, because this code runs inside the same process whose state it
        // describes.
        return Task.FromResult<ErrorOr<ServiceStatus>>(new ServiceStatus
        {
            State = ServiceState.Running,
            Mode = ServiceLifecycleMode.SameProcess,
            CanStart = false,
            CanStop = false,
            CanRestart = true, // Can restart by restarting the entire application
            ProcessId = Environment.ProcessId,
            Details = "WebApp and JobHost running in same process"
        });
    }

    /// <summary>
    /// Start operation is not supported in same-process mode.
    /// The service is always running when the WebApp is running.
    /// </summary>
    public Task<ErrorOr<Success>> StartAsync(CancellationToken cancellationToken = default)
    {
        _logger.LogWarning("Start operation not supported in same-process mode. Service is always running when WebApp is running.");
        return Task.FromResult<ErrorOr<Success>>(
            Error.Validation("NotSupported", "Start operation not supported in same-process mode."));
    }

    /// <summary>
    /// Stop operation is not supported in same-process mode.
    /// The service cannot be stopped independently from the WebApp host.
    /// </summary>
    public Task<ErrorOr<Success>> StopAsync(
        bool graceful = true,
        TimeSpan? timeout = null,
        CancellationToken cancellationToken = default)
    {
        _logger.LogWarning("Stop operation not supported in same-process mode. Use Restart to reload configuration.");
        return Task.FromResult<ErrorOr<Success>>(
            Error.Validation("NotSupported", "Stop operation not supported in same-process mode. Use Restart instead."));
    }

    /// <summary>
    /// Restart in same-process mode schedules a hidden relauncher that waits a
    /// few seconds and then starts the Windows service again, and afterwards
    /// stops the host. If the relauncher cannot be scheduled, the host is left
    /// running and an error is returned.
    /// </summary>
    public Task<ErrorOr<Success>> RestartAsync(
        bool graceful = true,
        TimeSpan? timeout = null,
        CancellationToken cancellationToken = default)
    {
        // Schedule the relauncher before starting shutdown.
        if (OperatingSystem.IsWindows() && !_env.IsDevelopment())
        {
            try
            {
                var service = _settings.ServiceName;
                // Empty or null names are rejected too, so the command never becomes "sc start" with no
                // service name.
                if (string.IsNullOrWhiteSpace(service) || service.IndexOfAny(ShellMetaCharacters) >= 0)
                {
                    return Task.FromResult<ErrorOr<Success>>(
                        Error.Validation(
                            "InvalidServiceName",
                            $"Service name '{service}' is empty or contains characters that are not allowed on a command line; the service was left running."));
                }

                // The relauncher must be started before StopApplication; once shutdown begins,
                // nothing is left to start a separate process.
                Process.Start(new ProcessStartInfo
                {
                    FileName = "cmd.exe",
                    Arguments = "/c timeout /t 3 /nobreak > NUL && sc start " + service,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Hidden
                });

                _logger.LogInformation(
                    "Relauncher scheduled (sc start {ServiceName}); stopping host now.",
                    _settings.ServiceName);
            }
            catch (Exception ex)
            {
                _logger.LogError(
                    ex,
                    "Failed to schedule the restart relauncher for service '{ServiceName}'. The host was NOT stopped; restart it manually.",
                    _settings.ServiceName);

                // Returns before StopApplication, so a failed schedule never leaves the service
                // stopped with nobody to start it again.
                return Task.FromResult<ErrorOr<Success>>(
                    Error.Failure(
                        "RelauncherFailed",
                        $"Could not schedule the service relauncher ({ex.Message}); the service was left running. Restart '{_settings.ServiceName}' manually."));
            }

            // StopApplication only signals shutdown; Success is returned while the host is still
            // stopping.
            _lifetime.StopApplication();
            return Task.FromResult<ErrorOr<Success>>(Result.Success);
        }

        _logger.LogWarning(
            "Restart requested in same-process mode but not running as a Windows Service. " +
            "Stopping application; an external monitor or operator must restart it.");
        _lifetime.StopApplication();
        return Task.FromResult<ErrorOr<Success>>(Result.Success);
    }
}
