using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetPost;

/// <summary>
/// Response for getting a post by grade number.
/// </summary>
internal record GetPostResponse(Post? Post);
