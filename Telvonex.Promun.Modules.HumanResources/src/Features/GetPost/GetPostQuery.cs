namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetPost;

/// <summary>
/// Query to get a post by grade number.
/// </summary>
internal record GetPostQuery
{
    /// <summary>
    /// Grade number to retrieve.
    /// </summary>
    public required string GradeNumber { get; init; }
}
