namespace Telvonex.Windows.Host.Updates;

public sealed class UpdateHoldOptions
{
    public string UpdatesDirectory { get; set; } = string.Empty;
    /// <summary>
    /// How often the hold sentinel is refreshed.
    /// </summary>
    public TimeSpan PollInterval { get; set; } = TimeSpan.FromSeconds(30);
}
