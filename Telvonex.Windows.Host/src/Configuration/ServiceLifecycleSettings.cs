using Telvonex.Windows.Host.Abstractions;

namespace Telvonex.Windows.Host.Configuration;

/// <summary>
/// Settings for service lifecycle management. Bound from <c>ServiceLifecycle</c> in appsettings.json.
/// </summary>
public class ServiceLifecycleSettings
{
    /// <summary>
    /// SCM service name, for example <c>TelvonexSync</c> or <c>Telvonex.Sync</c>. Must match the registered service.
    /// </summary>
    public string ServiceName { get; set; } = "TelvonexSync";

    /// <summary>
    /// Seconds to wait for the SCM to report <see cref="ServiceState.Running"/> after <c>start</c>.
    /// </summary>
    public int StartTimeoutSeconds { get; set; } = 30;

    /// <summary>
    /// Seconds to wait for the SCM to reach <see cref="ServiceState.Stopped"/> after <c>stop</c>.
    /// </summary>
    public int StopTimeoutSeconds { get; set; } = 60;

    /// <summary>
    /// How the lifecycle is managed. When <see cref="ServiceLifecycleMode.Unknown"/> the host auto-detects based on available hosts.
    /// </summary>
    public ServiceLifecycleMode Mode { get; set; } = ServiceLifecycleMode.Unknown;

    /// <summary>Full path to the worker host's .exe (required for <see cref="ServiceLifecycleMode.Process"/>).</summary>
    public string? ExecutablePath { get; set; }

    /// <summary>Working directory for the worker process.</summary>
    public string? WorkingDirectory { get; set; }

    /// <summary>Optional name of the job host process to monitor (for visibility in UI). For Process mode.</summary>
    public string? JobHostProcessName { get; set; }

    /// <summary>Heartbeat age above which the job host is reported as stale.</summary>
    public int HeartbeatStaleThresholdSeconds { get; set; } = 120;

    /// <summary>The start timeout for the manager's control-command waits.</summary>
    public TimeSpan StartTimeout => TimeSpan.FromSeconds(StartTimeoutSeconds);

    /// <summary>The stop timeout for the manager's control-command waits.</summary>
    public TimeSpan StopTimeout => TimeSpan.FromSeconds(StopTimeoutSeconds);

    /// <summary>Optional run-as credential for <see cref="ServiceLifecycleMode.Process"/>.</summary>
    public ImpersonationSettings? Impersonation { get; set; }
}

/// <summary>
/// Run-as credential for the job host.
/// </summary>
public class ImpersonationSettings
{
    /// <summary>Whether impersonation should be used when starting the worker process.</summary>
    public bool Enabled { get; set; }

    /// <summary><c>DOMAIN\User</c>, <c>user@domain</c>, or <c>.\LocalUser</c>.</summary>
    public string? Username { get; set; }

    /// <summary>Credential store key — never a plaintext password.</summary>
    public string? PasswordKey { get; set; }
}
