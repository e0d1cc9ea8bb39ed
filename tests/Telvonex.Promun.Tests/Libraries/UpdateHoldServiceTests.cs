/*
 * Checks that UpdateHoldService keeps polling its hold contributors after one of them throws, and
 * that a later hold decision still writes the .hold marker in the updates directory.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using Telvonex.Windows.Host.Updates;
using Xunit;

namespace Telvonex.Promun.Tests.Libraries;

public class UpdateHoldServiceTests
{
    /// <summary>
    /// The first evaluation throws TaskCanceledException, as a timed-out contributor would; every
    /// later one asks for a hold with reason "busy".
    /// </summary>
    private sealed class CancelsOnceThenHolds : IUpdateHoldContributor
    {
        private int _calls;
        public string Name => "probe";
        public Task<UpdateHoldDecision> EvaluateAsync(CancellationToken cancellationToken = default) =>
            Interlocked.Increment(ref _calls) == 1 ? throw new TaskCanceledException("contributor timed out") : Task.FromResult(new UpdateHoldDecision(true, "busy"));
    }

    [Fact]
    public async Task Contributor_that_times_out_once_does_not_end_the_polling()
    {
        // A fresh temp directory per run means a .hold file left over from an earlier run cannot
        // make the test pass.
        var directory = Path.Combine(Path.GetTempPath(), "promun-hold-" + Guid.NewGuid().ToString("N"));
        var services = new ServiceCollection().AddSingleton<IUpdateHoldContributor, CancelsOnceThenHolds>().BuildServiceProvider();
        var hold = new UpdateHoldService(services.GetRequiredService<IServiceScopeFactory>(),
            Options.Create(new UpdateHoldOptions { UpdatesDirectory = directory, PollInterval = TimeSpan.FromMilliseconds(50) }),
            NullLogger<UpdateHoldService>.Instance);

        await hold.StartAsync(CancellationToken.None);
        // Waits up to 100 × 50 ms, about 5 seconds, and stops early as soon as the marker appears.
        for (var i = 0; i < 100 && !File.Exists(Path.Combine(directory, ".hold")); i++) await Task.Delay(50);
        await hold.StopAsync(CancellationToken.None);

        // The marker can only exist if polling went on past the first call, which threw.
        Assert.True(File.Exists(Path.Combine(directory, ".hold")));
        Directory.Delete(directory, true);
    }
}
