namespace Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

/// <summary>Supervisor authorization override on a CX batch item.</summary>
public record AuthorizationOverride
{
    /// <summary>
    /// Both fields are required, so every override carries who approved it and why.
    /// </summary>
    public required string SupervisorEmail { get; init; }
    public required string Reason          { get; init; }
}
