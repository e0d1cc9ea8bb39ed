namespace Telvonex.Windows.Host.Updates;

/// <param name="Success">Whether the requested action completed. False does not necessarily mean an
/// error occurred: requesting a check before the plugin is configured also returns false, with a
/// message saying why. The flag tells a UI whether to offer a retry.</param>
/// <param name="Message">Operator-facing text suitable for display as-is.</param>
public sealed record UpdateActionResult(bool Success, string Message)
{
    /// <summary>
    /// Message is displayed as-is, so it must already be operator-readable.
    /// </summary>
    public static UpdateActionResult Ok(string message) => new(true, message);
    /// <summary>
    /// False can mean a precondition rather than an error; a UI uses it to decide whether to offer
    /// a retry.
    /// </summary>
    public static UpdateActionResult Fail(string message) => new(false, message);
}
