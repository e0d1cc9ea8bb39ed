/*
 * Controls the job host when it runs as an installed Windows service, working through
 * ServiceController and the Service Control Manager. Each call opens a fresh controller for the
 * service name from settings and refreshes it. It then either reports the current state or issues
 * a start or stop and waits synchronously for the target state within a timeout. Failures are
 * returned as ErrorOr errors rather than thrown, with separate codes for access denied, not found,
 * invalid state and timeout. Restart combines stop and start with a short pause between them.
 */
using System.ComponentModel;
using System.ServiceProcess;
using Telvonex.Windows.Host.Abstractions;
using Telvonex.Windows.Host.Configuration;
using ErrorOr;
using Microsoft.Extensions.Logging;

namespace Telvonex.Windows.Host.Lifecycle;

/// <summary>
/// Lifecycle manager for Windows Service deployment mode.
/// Controls the service via Windows Service Control Manager (SCM).
/// </summary>
[System.Runtime.Versioning.SupportedOSPlatform("windows")]
public class WindowsServiceLifecycleManager : IServiceLifecycleManager
{
    /// <summary>
    /// Supplies the service name and the default start and stop timeouts used by every operation.
    /// </summary>
    private readonly ServiceLifecycleSettings _settings;
    private readonly ILogger<WindowsServiceLifecycleManager> _logger;

    public WindowsServiceLifecycleManager(ServiceLifecycleSettings settings, ILogger<WindowsServiceLifecycleManager> logger)
    {
        _settings = settings;
        _logger = logger;
    }

    public async Task<ErrorOr<ServiceStatus>> GetStatusAsync(CancellationToken cancellationToken = default)
    {
        try
        {
            // A new controller is opened per call and disposed at the end, so no SCM handle
            // outlives the method. Refresh ensures the properties read below reflect the SCM's
            // current state.
            using var service = new ServiceController(_settings.ServiceName);
            service.Refresh();

            var status = new ServiceStatus
            {
                State = MapServiceState(service.Status),
                Mode = ServiceLifecycleMode.WindowsService,
                CanStart = service.Status == ServiceControllerStatus.Stopped,
                CanStop = service.CanStop && service.Status == ServiceControllerStatus.Running,
                CanRestart = service.CanStop && service.Status == ServiceControllerStatus.Running,
                Details = $"Windows Service: {service.DisplayName}"
            };

            // Task.FromResult wraps an already computed value, so this await completes
            // immediately.
            return await Task.FromResult(status);
        }
        catch (System.InvalidOperationException ex) when (IsAccessDenied(ex))
        {
            _logger.LogError(ex, "Access denied querying Windows Service '{ServiceName}'. Run the WebApp as Administrator or grant service control permissions.", _settings.ServiceName);            return ErrorOr.Error.Failure(
                code: "AccessDenied",
                description: $"Access denied to Windows Service '{_settings.ServiceName}'. Run the WebApp as Administrator or grant service control permissions.");
        }
        catch (InvalidOperationException ex)
        {
            _logger.LogError(ex, "Windows Service '{ServiceName}' not found.", _settings.ServiceName);
            return ErrorOr.Error.NotFound(
                code: "ServiceNotFound",
                description: $"Windows Service '{_settings.ServiceName}' not found. Ensure the service is installed.");
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Error getting Windows Service status.");
            return ErrorOr.Error.Failure(
                code: "StatusError",
                description: $"Failed to get service status: {ex.Message}");
        }
    }

    public async Task<ErrorOr.ErrorOr<ErrorOr.Success>> StartAsync(CancellationToken cancellationToken = default)
    {
        try
        {
            _logger.LogInformation("Starting Windows Service '{ServiceName}'...", _settings.ServiceName);

            using var service = new ServiceController(_settings.ServiceName);
            service.Refresh();

            // An already running service returns success without issuing a command, so repeated
            // start requests have no side effects.
            if (service.Status == ServiceControllerStatus.Running)
            {
                _logger.LogWarning("Service is already running.");
                return ErrorOr.Result.Success;
            }

            // Any other state, such as StartPending, StopPending or Paused, is rejected with
            // InvalidState rather than waited on.
            if (service.Status != ServiceControllerStatus.Stopped)
            {
                return ErrorOr.Error.Validation(
                    code: "InvalidState",
                    description: $"Service is in '{service.Status}' state. Can only start from Stopped state.");
            }

            service.Start();
            // WaitForStatus blocks the calling thread and throws
            // System.ServiceProcess.TimeoutException. That type is caught by
            // the System.ServiceProcess.TimeoutException handler below.
            service.WaitForStatus(ServiceControllerStatus.Running, _settings.StartTimeout);

            _logger.LogInformation("Windows Service started successfully.");
            return ErrorOr.Result.Success;
        }
        catch (System.ServiceProcess.TimeoutException)
        {
            _logger.LogError("Timeout waiting for service to start.");
            return ErrorOr.Error.Failure(
                code: "StartTimeout",
                description: $"Service did not start within {_settings.StartTimeoutSeconds} seconds.");
        }
        catch (System.InvalidOperationException ex) when (IsAccessDenied(ex))
        {
            _logger.LogError(ex, "Access denied starting Windows Service '{ServiceName}'.", _settings.ServiceName);            return ErrorOr.Error.Failure(
                code: "AccessDenied",
                description: $"Access denied. Run the WebApp as Administrator or grant service control permissions to manage '{_settings.ServiceName}'.");
        }
        catch (System.InvalidOperationException ex)
        {
            _logger.LogError(ex, "Service not found or error starting service.");
            return ErrorOr.Error.Failure(
                code: "StartError",
                description: $"Failed to start service: {ex.Message}");
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unexpected error starting service.");
            return ErrorOr.Error.Failure(
                code: "StartError",
                description: $"Failed to start service: {ex.Message}");
        }
    }

    public async Task<ErrorOr.ErrorOr<ErrorOr.Success>> StopAsync(bool graceful = true, TimeSpan? timeout = null, CancellationToken cancellationToken = default)
    {
        // A caller-supplied timeout overrides the configured one. For example, passing 10 s waits
        // up to 10 s, and a timeout then reports "did not stop within 10 seconds".
        var stopTimeout = timeout ?? _settings.StopTimeout;

        try
        {
            _logger.LogInformation("Stopping Windows Service '{ServiceName}' (graceful: {Graceful}, timeout: {Timeout})...",
                _settings.ServiceName, graceful, stopTimeout);

            using var service = new ServiceController(_settings.ServiceName);
            service.Refresh();

            // An already stopped service returns success without sending a stop command.
            if (service.Status == ServiceControllerStatus.Stopped)
            {
                _logger.LogWarning("Service is already stopped.");
                return ErrorOr.Result.Success;
            }

            // When the service does not accept a stop control, no stop is attempted and a
            // Validation error is returned.
            if (!service.CanStop)
            {
                return ErrorOr.Error.Validation(
                    code: "CannotStop",
                    description: "Service cannot be stopped (CanStop is false).");
            }

            // Note: ServiceController only supports graceful stop
            // Forceful termination would require additional P/Invoke or process kill
            service.Stop();
            // Blocks the calling thread until the SCM reports Stopped. If the timeout passes
            // first, a TimeoutException is thrown and mapped to StopTimeout below.
            service.WaitForStatus(ServiceControllerStatus.Stopped, stopTimeout);

            _logger.LogInformation("Windows Service stopped successfully.");
            return ErrorOr.Result.Success;
        }
        catch (System.ServiceProcess.TimeoutException)
        {
            _logger.LogError("Timeout waiting for service to stop.");
            return ErrorOr.Error.Failure(
                code: "StopTimeout",
                description: $"Service did not stop within {stopTimeout.TotalSeconds} seconds.");
        }
        catch (System.InvalidOperationException ex) when (IsAccessDenied(ex))
        {
            _logger.LogError(ex, "Access denied stopping Windows Service '{ServiceName}'.", _settings.ServiceName);            return ErrorOr.Error.Failure(
                code: "AccessDenied",
                description: $"Access denied. Run the WebApp as Administrator or grant service control permissions to manage '{_settings.ServiceName}'.");
        }
        catch (System.InvalidOperationException ex)
        {
            _logger.LogError(ex, "Service not found or error stopping service.");
            return ErrorOr.Error.Failure(
                code: "StopError",
                description: $"Failed to stop service: {ex.Message}");
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unexpected error stopping service.");
            return ErrorOr.Error.Failure(
                code: "StopError",
                description: $"Failed to stop service: {ex.Message}");
        }
    }

    public async Task<ErrorOr.ErrorOr<ErrorOr.Success>> RestartAsync(bool graceful = true, TimeSpan? timeout = null, CancellationToken cancellationToken = default)
    {
        _logger.LogInformation("Restarting Windows Service '{ServiceName}'...", _settings.ServiceName);

        // If stop fails, its error is returned unchanged and start is never attempted, so the
        // service may still be running. If stop succeeds but start later fails, the service is
        // left stopped.
        var stopResult = await StopAsync(graceful, timeout, cancellationToken);
        if (stopResult.IsError)
        {
            return stopResult;
        }

        // Small delay between stop and start
        await Task.Delay(TimeSpan.FromSeconds(2), cancellationToken);

        // A token canceled during the pause makes Task.Delay throw out of this method, which has
        // no try block, and leaves the service stopped.
        var startResult = await StartAsync(cancellationToken);
        if (startResult.IsError)
        {
            return startResult;
        }

        _logger.LogInformation("Windows Service restarted successfully.");
        return ErrorOr.Result.Success;
    }

    /// <summary>
    /// Win32 error code 5 is access denied; the SCM failure arrives as the inner exception of an
    /// InvalidOperationException.
    /// </summary>
    private static bool IsAccessDenied(InvalidOperationException ex)
    {
        return ex.InnerException is Win32Exception win32Ex && win32Ex.NativeErrorCode == 5;
    }

    /// <summary>
    /// Collapses the SCM states into the host's smaller set. ContinuePending counts as Starting and
    /// PausePending as Stopping, so a pausing service shows as stopping. Any value not listed maps
    /// to Unknown.
    /// </summary>
    private static ServiceState MapServiceState(ServiceControllerStatus status)
    {
        return status switch
        {
            ServiceControllerStatus.Stopped => ServiceState.Stopped,
            ServiceControllerStatus.StartPending => ServiceState.Starting,
            ServiceControllerStatus.StopPending => ServiceState.Stopping,
            ServiceControllerStatus.Running => ServiceState.Running,
            ServiceControllerStatus.ContinuePending => ServiceState.Starting,
            ServiceControllerStatus.PausePending => ServiceState.Stopping,
            ServiceControllerStatus.Paused => ServiceState.Paused,
            _ => ServiceState.Unknown
        };
    }
}
