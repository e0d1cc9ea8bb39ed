namespace Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

/// <summary>
/// Job category (Catégorie Profesionnelle).
/// </summary>
public record MajorCode
{
    public required string Code { get; init; }

    /// <summary>
    /// Required, so the empty default applies only if callers pass it explicitly.
    /// </summary>
    public required string Description { get; init; } = string.Empty;
}
