namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetPosts;

/// <summary>
/// Query to get posts, optionally filtered by payroll system.
/// </summary>
internal record GetPostsQuery
{
    /// <summary>
    /// Optional filter by payroll system code (HR, CW, BP).
    /// </summary>
    public string? PayrollSystem { get; init; }
}
