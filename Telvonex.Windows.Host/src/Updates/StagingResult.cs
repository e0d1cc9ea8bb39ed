namespace Telvonex.Windows.Host.Updates;

/// <summary>Outcome of staging an installer. Success means <c>pending.json</c> was written.</summary>
public sealed record StagingResult(bool Success, string? Failure)
{
    public static StagingResult Ok() => new(true, null);

    /// <summary>
    /// Failure is never null on a result built here; callers log or surface it as the reason
    /// staging stopped.
    /// </summary>
    public static StagingResult Fail(string reason) => new(false, reason);
}
