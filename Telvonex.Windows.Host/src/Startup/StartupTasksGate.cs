using System.Threading;
using System.Threading.Tasks;

namespace Telvonex.Windows.Host.Startup;

/// <summary>
/// Default <see cref="IStartupTasksGate"/>. Backed by a <see cref="TaskCompletionSource{TResult}"/>:
/// commands park on the awaited task until the host signals complete (pass or fail) or their own
/// cancellation token fires. A command that calls <see cref="WaitAsync"/> after the signal
/// returns instantly.
/// </summary>
public sealed class StartupTasksGate : IStartupTasksGate
{
    // RunContinuationsAsynchronously so command handlers waiting on the gate do not run inline on
    // the host's own continuation - keeps a slow / faulty handler off the BackgroundService thread.
    private readonly TaskCompletionSource _tcs = new(TaskCreationOptions.RunContinuationsAsynchronously);

    public async Task WaitAsync(CancellationToken cancellationToken)
    {
        // Once the gate has failed, each waiter receives the stored exception. A waiter's own
        // token cancels only its wait, not the gate.
        await _tcs.Task.WaitAsync(cancellationToken);
    }

    /// <summary>
    /// TrySet* makes the gate one-shot. Whichever signal comes first wins, and later signals are
    /// ignored.
    /// </summary>
    public void SignalComplete()
    {
        _tcs.TrySetResult();
    }

    public void SignalFailed(Exception exception)
    {
        _tcs.TrySetException(exception);
    }
}
