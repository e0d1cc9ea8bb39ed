using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetPosts;

/// <summary>
/// Response containing posts.
/// </summary>
internal record GetPostsResponse(List<Post> Posts);
