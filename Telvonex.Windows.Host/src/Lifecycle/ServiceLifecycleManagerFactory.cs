/*
 * Chooses and builds the lifecycle manager that the host uses to query, start, stop and restart
 * the job host. Create reads the configured mode from settings. If that mode is Unknown, it runs
 * an ordered chain of probes: in-process probe, configured executable, running process, installed
 * Windows service, then recent heartbeat. The first probe that succeeds decides the mode. Each
 * mode has a small builder that resolves the manager's dependencies from the service provider and
 * passes in the same settings object. Probe failures are logged and treated as not detected, and
 * anything left unresolved ends in UnknownLifecycleManager, whose operations all return errors.
 */
using Telvonex.Windows.Host.Abstractions;
using Telvonex.Windows.Host.Configuration;
using ErrorOr;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Telvonex.Windows.Host.Lifecycle;

/// <summary>
/// Factory for creating the appropriate service lifecycle manager based on configuration and auto-detection.
/// </summary>
public class ServiceLifecycleManagerFactory
{
    /// <summary>
    /// The root provider serves two purposes: optional lookups during detection and required
    /// dependencies when a manager is built.
    /// </summary>
    private readonly IServiceProvider _serviceProvider;
    /// <summary>
    /// This settings instance is handed unchanged to every manager the factory builds.
    /// </summary>
    private readonly ServiceLifecycleSettings _settings;
    private readonly ILogger<ServiceLifecycleManagerFactory> _logger;

    public ServiceLifecycleManagerFactory(
        IServiceProvider serviceProvider,
        ServiceLifecycleSettings settings,
        ILogger<ServiceLifecycleManagerFactory> logger)
    {
        _serviceProvider = serviceProvider;
        _settings = settings;
        _logger = logger;
    }

    /// <summary>
    /// Creates the appropriate lifecycle manager.
    /// </summary>
    public IServiceLifecycleManager Create()
    {
        // An explicitly configured mode skips detection entirely, so none of the process, service
        // or heartbeat probes run.
        var mode = _settings.Mode;

        // If Unknown, try to auto-detect
        if (mode == ServiceLifecycleMode.Unknown)
        {
            mode = DetectDeploymentMode();
            _logger.LogInformation("Auto-detected deployment mode: {Mode}", mode);
        }
        else
        {
            _logger.LogInformation("Using configured deployment mode: {Mode}", mode);
        }

        // WindowsService is handled before the switch because its builder is marked Windows-only
        // and needs the OperatingSystem.IsWindows guard. On other systems the configured mode
        // degrades to the Unknown manager instead of throwing.
        if (mode == ServiceLifecycleMode.WindowsService)
        {
            if (OperatingSystem.IsWindows())
            {
                return CreateWindowsServiceManager();
            }

            _logger.LogWarning("WindowsService mode configured but not running on Windows. Falling back to Unknown.");
            return CreateUnknownManager();
        }

        // Any value not listed, including an Unknown that detection could not resolve, falls to
        // the Unknown manager, which logs an error.
        return mode switch
        {
            ServiceLifecycleMode.Process => CreateProcessManager(),
            ServiceLifecycleMode.Heartbeat => CreateHeartbeatManager(),
            ServiceLifecycleMode.SameProcess => CreateSameProcessManager(),
            _ => CreateUnknownManager()
        };
    }

    /// <summary>
    /// Probes run in a fixed order and the first hit wins. An in-process job host outranks a
    /// configured executable, and an executable that exists on disk wins even if no such process is
    /// running. Example: no probe registered, ExecutablePath empty, and the named process running
    /// gives Process without touching the SCM or the heartbeat store.
    /// </summary>
    private ServiceLifecycleMode DetectDeploymentMode()
    {
        // Check for same-process first (Hangfire embedded in same app)
        if (TryDetectSameProcess())
        {
            _logger.LogInformation("JobHost (Hangfire) is registered in-process. Using Same-Process mode.");
            return ServiceLifecycleMode.SameProcess;
        }

        // Check if executable path is configured and exists
        if (!string.IsNullOrWhiteSpace(_settings.ExecutablePath) &&
            File.Exists(_settings.ExecutablePath))
        {
            return ServiceLifecycleMode.Process;
        }

        // Check if JobHost process is running
        if (TryDetectRunningJobHostProcess())
        {
            return ServiceLifecycleMode.Process;
        }

        // Check for Windows Service on Windows
        if (OperatingSystem.IsWindows() && TryDetectWindowsService())
        {
            return ServiceLifecycleMode.WindowsService;
        }

        // Check for recent heartbeat
        if (TryDetectHeartbeat())
        {
            return ServiceLifecycleMode.Heartbeat;
        }

        // Unable to detect
        _logger.LogWarning("Could not auto-detect deployment mode. Defaulting to Unknown.");
        return ServiceLifecycleMode.Unknown;
    }

    private bool TryDetectRunningJobHostProcess()
    {
        try
        {
            // An empty or whitespace process name disables this probe rather than searching by a
            // blank name.
            if (string.IsNullOrWhiteSpace(_settings.JobHostProcessName))
            {
                return false;
            }

            var processes = System.Diagnostics.Process.GetProcessesByName(_settings.JobHostProcessName);
            if (processes.Length > 0)
            {
                // Only the first match's PID is logged; several processes with the same name still
                // count as a single detection.
                _logger.LogInformation("Found running JobHost process (PID: {ProcessId}). Using Process mode.", processes[0].Id);
                return true;
            }

            return false;
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "Error detecting running JobHost process.");
            return false;
        }
    }

    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    private bool TryDetectWindowsService()
    {
        try
        {
            // Constructing the controller does not contact the SCM; the lookup happens when a
            // property is read below.
            using var service = new System.ServiceProcess.ServiceController(_settings.ServiceName);
            service.Refresh();
            // Just accessing Status triggers service lookup
            _ = service.Status;
            // Reading these properties throws InvalidOperationException when no such service is
            // installed, so reaching the return means the service exists.
            _ = service.CanStop;
            return true; // Service exists
        }
        catch (System.InvalidOperationException ex) when (ex.InnerException is System.ComponentModel.Win32Exception win32Ex && win32Ex.NativeErrorCode == 5)
        {
            // Access denied - Windows Service exists but we can't query it
            _logger.LogWarning("Windows Service '{ServiceName}' exists but access is denied. Run the WebApp as Administrator or grant service control permissions. Falling back to Process mode detection.", _settings.ServiceName);
            // Native error code 5 is the Win32 access-denied code. Returning false lets detection
            // continue on to the heartbeat probe.
            return false;
        }
        catch (System.InvalidOperationException)
        {
            return false; // Service not found
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "Error checking for Windows Service.");
            return false;
        }
    }

    private bool TryDetectHeartbeat()
    {
        try
        {
            // A scope is created so that a heartbeat source registered as scoped can be resolved;
            // the scope and what it created are disposed on return.
            using var scope = _serviceProvider.CreateScope();
            var heartbeatSource = scope.ServiceProvider.GetService<IHostHeartbeatSource>();

            if (heartbeatSource is null)
            {
                return false;
            }

            // Blocks on the async read because detection runs inside the synchronous Create.
            var latest = heartbeatSource.GetLatestAsync().GetAwaiter().GetResult();
            if (latest is null)
            {
                return false;
            }

            var secondsSince = (DateTimeOffset.UtcNow - latest.Timestamp).TotalSeconds;
            // The comparison is inclusive. With a threshold of 60, a heartbeat 60 s old counts as
            // recent and one 61 s old does not.
            if (secondsSince <= _settings.HeartbeatStaleThresholdSeconds)
            {
                _logger.LogInformation("Found recent heartbeat ({SecondsSince:F0}s ago). Using Heartbeat mode (externally managed).", secondsSince);
                return true;
            }

            return false;
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "Error detecting heartbeat.");
            return false;
        }
    }

    private bool TryDetectSameProcess()
    {
        try
        {
            // GetService returns null when no probe is registered, and the null-coalescing turns
            // that into false; any exception is also treated as not in-process.
            var probe = _serviceProvider.GetService<IInProcessJobHostProbe>();
            return probe?.IsInProcess ?? false;
        }
        catch
        {
            return false;
        }
    }

    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    private WindowsServiceLifecycleManager CreateWindowsServiceManager()
    {
        // GetRequiredService throws when a dependency is not registered, so a mode whose services
        // are missing fails here while the manager is being built.
        var logger = _serviceProvider.GetRequiredService<ILogger<WindowsServiceLifecycleManager>>();
        return new WindowsServiceLifecycleManager(_settings, logger);
    }

    private ProcessLifecycleManager CreateProcessManager()
    {
        var logger = _serviceProvider.GetRequiredService<ILogger<ProcessLifecycleManager>>();
        return new ProcessLifecycleManager(_settings, logger);
    }

    private HeartbeatLifecycleManager CreateHeartbeatManager()
    {
        var heartbeatSource = _serviceProvider.GetRequiredService<IHostHeartbeatSource>();
        var logger = _serviceProvider.GetRequiredService<ILogger<HeartbeatLifecycleManager>>();
        return new HeartbeatLifecycleManager(heartbeatSource, _settings, logger);
    }

    private SameProcessLifecycleManager CreateSameProcessManager()
    {
        // Same-process mode needs the host's application lifetime and environment in addition to
        // the settings and a logger.
        var appLifetime = _serviceProvider.GetRequiredService<IHostApplicationLifetime>();
        var hostEnvironment = _serviceProvider.GetRequiredService<IHostEnvironment>();
        var logger = _serviceProvider.GetRequiredService<ILogger<SameProcessLifecycleManager>>();
        return new SameProcessLifecycleManager(appLifetime, hostEnvironment, _settings, logger);
    }

    private IServiceLifecycleManager CreateUnknownManager()
    {
        // Logged at error level every time this builder runs, including when WindowsService was
        // configured on a non-Windows system.
        _logger.LogError("Deployment mode is Unknown and could not be auto-detected. Service lifecycle management will not be available.");
        return new UnknownLifecycleManager(_serviceProvider.GetRequiredService<ILogger<UnknownLifecycleManager>>());
    }
}

/// <summary>
/// Fallback lifecycle manager when deployment mode is unknown.
/// </summary>
internal class UnknownLifecycleManager : IServiceLifecycleManager
{
    private readonly ILogger<UnknownLifecycleManager> _logger;

    public UnknownLifecycleManager(ILogger<UnknownLifecycleManager> logger)
    {
        _logger = logger;
    }

    /// <summary>
    /// Reports a fixed status with every capability flag false, so callers can disable controls
    /// without handling an error.
    /// </summary>
    public Task<ErrorOr<ServiceStatus>> GetStatusAsync(CancellationToken cancellationToken = default)
    {
        return Task.FromResult<ErrorOr<ServiceStatus>>(new ServiceStatus
        {
            State = ServiceState.Unknown,
            Mode = ServiceLifecycleMode.Unknown,
            CanStart = false,
            CanStop = false,
            CanRestart = false,
            Details = "Deployment mode unknown. Configure ServiceLifecycle:Mode in appsettings.json."
        });
    }

    /// <summary>
    /// Start, stop and restart never throw. Each logs an error and returns the same Validation
    /// error with code UnknownMode.
    /// </summary>
    public Task<ErrorOr.ErrorOr<ErrorOr.Success>> StartAsync(CancellationToken cancellationToken = default)
    {
        _logger.LogError("Cannot start service: deployment mode unknown.");
        return Task.FromResult<ErrorOr.ErrorOr<ErrorOr.Success>>(ErrorOr.Error.Validation(code: "UnknownMode", description: "Deployment mode unknown. Configure ServiceLifecycle:Mode."));
    }

    public Task<ErrorOr.ErrorOr<ErrorOr.Success>> StopAsync(bool graceful = true, TimeSpan? timeout = null, CancellationToken cancellationToken = default)
    {
        _logger.LogError("Cannot stop service: deployment mode unknown.");
        return Task.FromResult<ErrorOr.ErrorOr<ErrorOr.Success>>(ErrorOr.Error.Validation(code: "UnknownMode", description: "Deployment mode unknown. Configure ServiceLifecycle:Mode."));
    }

    public Task<ErrorOr.ErrorOr<ErrorOr.Success>> RestartAsync(bool graceful = true, TimeSpan? timeout = null, CancellationToken cancellationToken = default)
    {
        _logger.LogError("Cannot restart service: deployment mode unknown.");
        return Task.FromResult<ErrorOr.ErrorOr<ErrorOr.Success>>(ErrorOr.Error.Validation(code: "UnknownMode", description: "Deployment mode unknown. Configure ServiceLifecycle:Mode."));
    }
}
