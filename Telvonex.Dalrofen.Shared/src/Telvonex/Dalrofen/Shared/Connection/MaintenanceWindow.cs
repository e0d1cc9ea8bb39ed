/*
 * Holds the deserialized contents of the maintenance marker (owner, reason, time span and optional
 * database and service scopes) and renders a readable description for error messages.
 */
namespace Telvonex.Dalrofen.Shared.Connection;

public sealed class MaintenanceWindow
{
    public int Version { get; set; }

    public string? Owner { get; set; }

    public int? OwnerPid { get; set; }

    public string? Machine { get; set; }

    public string? Reason { get; set; }

    public DateTimeOffset? StartedUtc { get; set; }

    public DateTimeOffset? ExpiresUtc { get; set; }

    public List<string>? Databases { get; set; }

    public List<string>? Services { get; set; }

    /// <summary>
    /// Blank fields fall back to default wording, and the expiry is shown in local time. Example:
    /// Owner null, Reason "index rebuild", no ExpiresUtc gives "planned maintenance by an operator:
    /// index rebuild".
    /// </summary>
    public string Describe()
    {
        var who = string.IsNullOrWhiteSpace(Owner) ? "an operator" : Owner!;
        var why = string.IsNullOrWhiteSpace(Reason) ? "planned maintenance" : Reason!;
        var until = ExpiresUtc is { } expires
            ? $" until {expires.ToLocalTime():yyyy-MM-dd HH:mm}"
            : "";

        return $"planned maintenance by {who}: {why}{until}";
    }
}
