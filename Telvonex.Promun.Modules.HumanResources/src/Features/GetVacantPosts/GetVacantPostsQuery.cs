namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetVacantPosts;

/// <summary>
/// Query to get all vacant posts, optionally filtered by payroll system.
/// </summary>
internal record GetVacantPostsQuery
{
    /// <summary>
    /// Optional filter by payroll system code (HR, CW, BP).
    /// </summary>
    public string? PayrollSystem { get; init; }
}
