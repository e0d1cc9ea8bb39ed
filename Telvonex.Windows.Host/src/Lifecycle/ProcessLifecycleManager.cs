using System.Diagnostics;

using Telvonex.Windows.Host.Abstractions;
using Telvonex.Windows.Host.Configuration;

using ErrorOr;

using Microsoft.Extensions.Logging;

namespace Telvonex.Windows.Host.Lifecycle;

/// <summary>
/// Service lifecycle manager for separate JobHost process mode.
/// Manages the JobHost process: start, stop, restart.
/// </summary>
public class ProcessLifecycleManager : IServiceLifecycleManager
{
    /// <summary>
    /// The name we look for when hunting for an already-running JobHost
    /// process (without the .exe extension). Matched exactly, so it must be
    /// the process's <b>executable name</b>, not a description or purpose
    /// phrase.
    /// </summary>
    private const string JobHostProcessName = "Telvonex.Sync.JobHost";


    private readonly ServiceLifecycleSettings _settings;
    private readonly ILogger<ProcessLifecycleManager> _logger;
    private readonly string? _resolvedExecutablePath;

    public ProcessLifecycleManager(
        ServiceLifecycleSettings settings,
        ILogger<ProcessLifecycleManager> logger)
    {
        _settings = settings;
        _logger = logger;
        // Resolved once at construction; later changes to the file system or settings are not
        // picked up, though each caller still checks that the file exists.
        _resolvedExecutablePath = ResolveExecutablePath();
    }

    /// <summary>
    /// When <c>ExecutablePath</c> is not set in configuration, attempts to
    /// infer the JobHost executable location by looking for a sibling
    /// project directory relative to the WebApp base directory.
    /// </summary>
    private string? ResolveExecutablePath()
    {
        // A configured path wins outright and is returned without checking that it exists;
        // StartAsync reports a missing file as NotFound.
        if (!string.IsNullOrWhiteSpace(_settings.ExecutablePath))
        {
            return _settings.ExecutablePath;
        }

        try
        {
            var baseDir = AppContext.BaseDirectory;

            // Development: Windows host and JobHost live in the same bin folder.
            var sameDir = Path.Combine(baseDir, $"{JobHostProcessName}.exe");
            if (File.Exists(sameDir))
            {
                _logger.LogInformation("Inferred JobHost executable path: {Path}", sameDir);
                return sameDir;
            }

            // Fallback: try to find sibling project build output relative to WebApp base dir.
            var dir = new DirectoryInfo(baseDir);
            // Climbs four levels from the base directory, e.g. repo/X/bin/Debug/net10.0 gives
            // repo; any level missing yields null and the fallback is skipped.
            var searchRoot = dir.Parent?.Parent?.Parent?.Parent;
            if (searchRoot is not null)
            {
                // Rebuilds the same configuration and framework folder names under the sibling
                // project, e.g. repo/Telvonex.Sync.JobHost/bin/Debug/net10.0/Telvonex.Sync.JobHost.exe.
                var buildOutput = Path.Combine(
                    searchRoot.FullName,
                    JobHostProcessName,
                    "bin",
                    dir.Parent?.Name ?? "Debug",
                    dir.Name,
                    $"{JobHostProcessName}.exe");

                if (File.Exists(buildOutput))
                {
                    _logger.LogInformation(
                        "Inferred JobHost executable path from sibling project: {Path}",
                        buildOutput);
                    return buildOutput;
                }
            }
        }
        catch (Exception ex)
        {
            // Inference is best effort: any failure leads to null, which StartAsync later reports
            // as a Validation error.
            _logger.LogDebug(ex, "Could not infer JobHost executable path.");
        }

        return null;
    }

    /// <summary>
    /// Gets the current status of the JobHost process.
    /// </summary>
    public async Task<ErrorOr<ServiceStatus>> GetStatusAsync(CancellationToken cancellationToken = default)
    {
        try
        {
            var process = this.FindJobHostProcess();

            // Existence is checked on every call, so deleting the executable after startup turns
            // CanStart and CanRestart off.
            bool executableResolved = _resolvedExecutablePath != null &&
                                      File.Exists(_resolvedExecutablePath);

            if (process == null)
            {
                // CanStart requires a concrete executable path. Without one,
                // StartAsync returns a Validation error before any process is
                // spawned, so CanStart is reported as false here.
                return new ServiceStatus
                {
                    State = ServiceState.Stopped,
                    Mode = ServiceLifecycleMode.Process,
                    CanStart = executableResolved,
                    CanStop = false,
                    CanRestart = false,
                    Details = executableResolved
                        ? "Process not running"
                        : "Process not running (executable path not configured — start via Start-Dev.ps1 or configure ServiceLifecycle:ExecutablePath)"
                };
            }

            // StartTime is local time, so DateTime.Now is used rather than UtcNow to keep the
            // difference consistent.
            var uptime = DateTime.Now - process.StartTime;

            // Restart needs the executable to start again after stopping, so CanRestart follows
            // executableResolved even while running.
            return new ServiceStatus
            {
                State = ServiceState.Running,
                ProcessId = process.Id,
                Uptime = uptime,
                Mode = ServiceLifecycleMode.Process,
                CanStart = false,
                CanStop = true,
                CanRestart = executableResolved,
                Details = $"Process ID: {process.Id}, Uptime: {uptime:hh\\:mm\\:ss}"
            };
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Error getting process status.");
            return Error.Failure("StatusError", $"Failed to get process status: {ex.Message}");
        }
    }

    /// <summary>
    /// Starts the JobHost process.
    /// </summary>
    public async Task<ErrorOr<Success>> StartAsync(CancellationToken cancellationToken = default)
    {
        try
        {
            if (string.IsNullOrWhiteSpace(_resolvedExecutablePath))
            {
                return Error.Validation(
                    "MissingConfig",
                    "ExecutablePath is not configured and could not be inferred. " +
                    "Set ServiceLifecycle:ExecutablePath in appsettings.json or build the JobHost project.");
            }

            if (!File.Exists(_resolvedExecutablePath))
            {
                return Error.NotFound("ExecutableNotFound",
                    $"Executable not found at: {_resolvedExecutablePath}");
            }

            // Check if already running
            var existingProcess = this.FindJobHostProcess();
            // An already running instance counts as success, so Start can be repeated without
            // launching a second copy.
            if (existingProcess != null)
            {
                _logger.LogWarning("JobHost process is already running (PID: {ProcessId}).", existingProcess.Id);
                return Result.Success;
            }

            _logger.LogInformation("Starting JobHost process from '{ExecutablePath}'...", _resolvedExecutablePath);

            // Defaults to the executable's own folder so that relative paths inside JobHost
            // resolve next to its binary.
            var workingDirectory = _settings.WorkingDirectory ?? Path.GetDirectoryName(_resolvedExecutablePath);

            var startInfo = new ProcessStartInfo
            {
                FileName = _resolvedExecutablePath,
                WorkingDirectory = workingDirectory,
                UseShellExecute = false,
                CreateNoWindow = false,
                RedirectStandardOutput = false,
                RedirectStandardError = false
            };

            // The returned Process is not disposed; only HasExited, ExitCode and Id are read from
            // it afterwards.
            var process = Process.Start(startInfo);

            if (process == null)
            {
                return Error.Failure("StartError", "Failed to start process (Process.Start returned null).");
            }

            // Wait a bit to ensure the process starts successfully
            await Task.Delay(TimeSpan.FromSeconds(2), cancellationToken);

            // Catches a JobHost that fails during startup; one that crashes after the 2-second
            // wait is still reported as started.
            if (process.HasExited)
            {
                return Error.Failure("StartError", $"Process exited immediately with code {process.ExitCode}.");
            }

            _logger.LogInformation("JobHost process started successfully (PID: {ProcessId}).", process.Id);
            return Result.Success;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Error starting JobHost process.");
            return Error.Failure("StartError", $"Failed to start process: {ex.Message}");
        }
    }

    /// <summary>
    /// Stops the JobHost process.
    /// </summary>
    public async Task<ErrorOr<Success>> StopAsync(
        bool graceful = true,
        TimeSpan? timeout = null,
        CancellationToken cancellationToken = default)
    {
        try
        {
            var process = this.FindJobHostProcess();

            if (process == null)
            {
                _logger.LogWarning("JobHost process is not running.");
                return Result.Success;
            }

            // An explicit timeout overrides the configured StopTimeout.
            var stopTimeout = timeout ?? _settings.StopTimeout;

            _logger.LogInformation(
                "Stopping JobHost process (PID: {ProcessId}, graceful: {Graceful}, timeout: {Timeout})...",
                process.Id,
                graceful,
                stopTimeout);

            if (graceful)
            {
                // Try graceful shutdown first
                if (!process.CloseMainWindow())
                {
                    _logger.LogWarning("Failed to send close event to process. Will terminate forcefully.");
                    graceful = false;
                }
                else
                {
                    // Wait for graceful shutdown
                    using var gracefulCts = new CancellationTokenSource(stopTimeout);
                    try
                    {
                        await process.WaitForExitAsync(gracefulCts.Token);
                        // HasExited is read again so that graceful stays false unless the process
                        // is known to be gone.
                        graceful = process.HasExited;
                    }
                    catch (OperationCanceledException)
                    {
                        graceful = false;
                    }

                    if (graceful)
                    {
                        _logger.LogInformation("JobHost process stopped gracefully.");
                        return Result.Success;
                    }

                    _logger.LogWarning("Process did not exit within timeout. Forcing termination.");
                }
            }

            // Forceful termination
            process.Kill();

            // Wait a bit more to ensure process is killed
            using var killCts = new CancellationTokenSource(TimeSpan.FromSeconds(10));
            bool exited;
            try
            {
                await process.WaitForExitAsync(killCts.Token);
                exited = process.HasExited;
            }
            catch (OperationCanceledException)
            {
                exited = false;
            }

            if (!exited)
            {
                return Error.Failure("StopTimeout", "Process did not terminate even after Kill() was called.");
            }

            _logger.LogInformation("JobHost process terminated.");
            return Result.Success;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Error stopping JobHost process.");
            return Error.Failure("StopError", $"Failed to stop process: {ex.Message}");
        }
    }

    /// <summary>
    /// Restarts the JobHost process.
    /// </summary>
    public async Task<ErrorOr<Success>> RestartAsync(
        bool graceful = true,
        TimeSpan? timeout = null,
        CancellationToken cancellationToken = default)
    {
        _logger.LogInformation("Restarting JobHost process...");

        var stopResult = await this.StopAsync(graceful, timeout, cancellationToken);

        // A failed stop ends the restart, so no second instance is started next to one that could
        // not be stopped.
        if (stopResult.IsError)
        {
            return stopResult;
        }

        // Wait a bit to ensure port is fully released
        await Task.Delay(TimeSpan.FromSeconds(2), cancellationToken);

        var startResult = await this.StartAsync(cancellationToken);

        if (startResult.IsError)
        {
            return startResult;
        }

        _logger.LogInformation("JobHost process restarted successfully.");
        return Result.Success;
    }

    /// <summary>
    /// Finds the JobHost process using <c>Process.ProcessName</c>, which on
    /// Windows excludes the <c>.exe</c> extension; hence the name is matched
    /// without it (e.g. "Telvonex.Sync.JobHost").
    /// </summary>
    private Process? FindJobHostProcess()
    {
        try
        {
            // Matches the name of the resolved executable so that a renamed configured binary is
            // still found; falls back to the default name.
            var processName = !string.IsNullOrWhiteSpace(_resolvedExecutablePath)
                ? Path.GetFileNameWithoutExtension(_resolvedExecutablePath)
                : JobHostProcessName;

            var processes = Process.GetProcessesByName(processName);
            // When several instances match, the first one in the array is used and the rest are
            // ignored.
            return processes.FirstOrDefault();
        }
        catch (Exception ex)
        {
            // A lookup failure is treated as not running, so GetStatusAsync reports Stopped and
            // StartAsync may try to launch.
            _logger.LogError(ex, "Error finding JobHost process.");
            return null;
        }
    }
}
