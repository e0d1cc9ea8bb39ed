namespace Telvonex.Windows.Host;

/// <summary>
/// Process-wide lock that ensures only one copy of a service is running on the machine.
///
/// <para>The two deployment modes are mutually exclusive, on purpose: Telvonex stores its data as
/// single writer files (<c>telvonex.ledger</c>, <c>telvonex.sqlite</c>), and the service binary
/// appends a <c>-service</c> suffix to its own log file so that the two never collide. Running
/// a console copy while the Windows Service is also running would interleave writes to the
/// same files, so we refuse to start instead.</para>
///
/// <para>Implemented as a named mutex. The <c>Global\</c> prefix matters under Windows Services:
/// a service runs in session 0 while an operator's shell runs in session 1+, and a session-local
/// mutex would be invisible across that boundary.</para>
/// </summary>
public sealed class SingleInstanceLock : IDisposable
{
    /// <summary>
    /// How long to wait for a running instance to let go of the lock.
    ///
    /// <para>Enough to cover a service stop/start cycle, which <see cref="UpdateInstaller"/>
    /// performs around every upgrade. A host that cannot retire in that window is genuinely
    /// stuck (that is the <c>UpdateInstallOrphaned</c> case) and must not be papered over.</para>
    /// </summary>
    public static readonly TimeSpan AcquireTimeout = TimeSpan.FromSeconds(10);

    /// <summary>
    /// Held for the lifetime of this object; only Dispose releases it, and only once.
    /// </summary>
    private readonly Mutex mutex;
    private bool released;

    private SingleInstanceLock(Mutex mutex)
    {
        this.mutex = mutex;
    }

    /// <summary>
    /// Uses AcquireTimeout, so a caller started during a service restart waits up to ten seconds
    /// before reporting a conflict.
    /// </summary>
    public static bool TryAcquire(string serviceName, out SingleInstanceLock? instanceLock, out string? conflictReason)
        => TryAcquire(serviceName, AcquireTimeout, out instanceLock, out conflictReason);

    /// <summary>
    /// Polls every 100 ms until the deadline. A zero or negative waitFor still makes exactly one
    /// attempt before returning false.
    /// </summary>
    public static bool TryAcquire(string serviceName, TimeSpan waitFor, out SingleInstanceLock? instanceLock, out string? conflictReason)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(serviceName);

        // Wall-clock deadline, so a system clock change during the wait can shorten or lengthen
        // it.
        var deadline = DateTime.UtcNow + waitFor;

        while (true)
        {
            if (TryAcquireOnce(serviceName, out instanceLock, out conflictReason))
            {
                return true;
            }

            // Checked after the attempt, so the last try happens at or past the deadline rather
            // than being skipped.
            if (DateTime.UtcNow >= deadline)
            {
                return false;
            }

            Thread.Sleep(100);
        }
    }

    private static bool TryAcquireOnce(string serviceName, out SingleInstanceLock? instanceLock, out string? conflictReason)
    {
        // Global\ crosses the session-0 boundary Windows Services live in.
        var mutexName = OperatingSystem.IsWindows() ? $"Global\\Telvonex.{serviceName}" : $"Telvonex.{serviceName}";

        try
        {
            // initiallyOwned only takes effect when createdNew is true; an existing mutex is
            // opened without ownership, which is why it is disposed below rather than released.
            var mutex = new Mutex(initiallyOwned: true, name: mutexName, out var createdNew);

            if (createdNew)
            {
                instanceLock = new SingleInstanceLock(mutex);
                conflictReason = null;
                return true;
            }

            // Another process already owns it. The caller decides what to do with that -
            // the host exits, the tray defers and wakes when the host lets go.
            mutex.Dispose();
            instanceLock = null;
            conflictReason = $"Another instance of {serviceName} is already running on this machine. " +
                             "Stop the Windows Service before running in console mode, or the two will contend for the same data files.";
            return false;
        }
        catch (UnauthorizedAccessException)
        {
            // The mutex exists but was created by another account (typically the SYSTEM
            // account the service runs as), and its security descriptor excludes us.
            // That is still a live conflict - report it as one.
            instanceLock = null;
            conflictReason = $"An instance of {serviceName} appears to be running under another account " +
                             "(most likely the installed Windows Service) and its lock cannot be inspected from here. " +
                             "Stop the service before running in console mode.";
            return false;
        }
    }

    /// <summary>
    /// Must run on the thread that acquired the lock, because a mutex is owned by a thread; from
    /// another thread ReleaseMutex throws and only the handle is closed.
    /// </summary>
    public void Dispose()
    {
        if (released)
        {
            return;
        }

        // Set before releasing so a second Dispose, even after a failed release, never touches the
        // disposed handle.
        released = true;

        try
        {
            mutex.ReleaseMutex();
        }
        catch (ApplicationException)
        {
            // Not owned by the calling thread - nothing to release.
        }

        // Closing the last handle destroys the named mutex, which is what lets the next TryAcquire
        // see createdNew.
        mutex.Dispose();
    }
}
