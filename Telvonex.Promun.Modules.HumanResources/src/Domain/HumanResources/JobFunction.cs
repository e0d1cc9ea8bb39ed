namespace Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

/// <summary>
/// Professional sector of an employee.
/// </summary>
public record JobFunction
{
    /// <summary>
    /// Only Code is required; an unset Description stays empty rather than null.
    /// </summary>
    public required int Code { get; init; }

    public string Description { get; init; } = string.Empty;
}
