/*
 * Immutable department record keyed by a numeric code, carrying its description and GL prefix.
 */
namespace Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

public record Department
{
    public required int Code { get; init; }

    public required string Description { get; init; } = string.Empty;
    public string GlPrefix { get; init; } = string.Empty;
}
